/*
 * Abstract base for a survey project, holding the project Info, the SurveyDatabase2 and a
 * dictionary of named extra databases. New, Open, Save, the close methods and the Exist and
 * IsEdited checks each handle the Info and survey database in a fixed order and then call an
 * abstract Extra hook for the subclass. While opening, progress text goes to an optional OpenLog
 * window and to the BackgroundWorker. Extra databases are added by name and found by exact name,
 * by partial name or by file path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Core.Devices;
using Core.Event;
using System.ComponentModel;
using System.Windows.Forms;
using Core.Devices.GPS.POP;
using Core.Data;

namespace Core.Project
{
    public abstract class AbTrack2
    {
        protected Info projectInfo = new Info(); 
        /// <summary>
        /// File and Project Information
        /// </summary>
        public Info ProjectInfo { get { return projectInfo; } set { projectInfo = value; } }


        protected Core.Devices.SurveyDatabase2 surveyDatabase = new SurveyDatabase2();
        public Core.Devices.SurveyDatabase2 SurveyDatabase { get { return surveyDatabase; } set { surveyDatabase = value; } }

        protected BackgroundWorker openworker = null;

        /// <summary>
        /// Null until OpenLog is called; Open tests it before each message, so opening works
        /// without a log window.
        /// </summary>
        protected OpenLog openLog = null;

        /// <summary>
        /// Create a new, empty survey document.
        /// </summary>
        public void New(string path, string projectname)
        {
            // Info is prepared first because surveyDatabase.New takes it.
            projectInfo.NewProject(path, projectname);

            surveyDatabase.New(projectInfo);

            NewExtra();
        }

        /// <summary>
        /// The list handed to each new OpenLog is replaced by the one its constructor gives back;
        /// isNew drops it so the next window starts with null.
        /// </summary>
        protected ArrayList openLogList = null; 
        public void OpenLog(bool isNew, Form mdiparent)
        {
            if (isNew) openLogList = null;
            openLog = new OpenLog(openLogList, out openLogList);
            openLog.MdiParent = mdiparent;
            openLog.Show(); 
            openLog.Activate(); 
        }

        protected abstract void NewExtra();

        /// <summary>
        /// Open a survey document, given its filename.
        /// </summary>
        public void Open(string filename, BackgroundWorker bw)
        {
            this.openworker = bw;

            if(openLog != null) openLog.AddText("Opening Project Information.");
            // Fresh Info and SurveyDatabase2 objects replace the old ones, so nothing of a
            // previously open project remains; bw must not be null, as ReportProgress is called on
            // it directly.
            projectInfo = new Info();
            projectInfo.ClearAll();
            projectInfo.ClearData();
            projectInfo.OpenProject(filename, openLog);

            if (openLog != null) openLog.AddText("Opening Survey Databasees.");
            surveyDatabase = new SurveyDatabase2();
            surveyDatabase.Clear();
            surveyDatabase.Open(projectInfo, bw, openLog);

            if (openLog != null) openLog.AddText("Setting all Databases as Read Only.");
            surveyDatabase.isReadOnly = true; 

            bw.ReportProgress(0, "Finish Opening " + projectInfo.ShortName);

            if (openLog != null) openLog.AddText("Finish Opening " + projectInfo.ShortName); 
            // The subclass hook runs last, after the survey databases are read-only.
            OpenExtra(bw);
        }
        protected abstract void OpenExtra(BackgroundWorker bw);

        /// <summary>
        /// Save a survey document to a file.
        /// </summary>
        public bool Save()
        {
            // Every part's Save is called with no short-circuit; the result is true if at least
            // one reported saving, false only when none did.
            bool saved = false;

            if (surveyDatabase.Save())
            {
                saved = true; 
            }
            if (projectInfo.SaveProject())
            {
                saved = true; 
            }

            if (SaveExtra())
            {
                saved = true;
            }

            foreach (AbDatabase d in extraDatabase.Values)
            {
                if (d.Save()) saved = true; 
            }

            return saved;
        }
        protected abstract bool SaveExtra();

        public void SaveAs(string filename)
        {
            SaveAsExtra();
        }
        protected abstract void SaveAsExtra();

        public void CloseSave()
        {
            // Info first, then the survey database, then the subclass; CloseWtSave follows the
            // same order.
            projectInfo.CloseSaveProject();

            surveyDatabase.CloseSave();

            CloseSaveExtra();
        }
        protected abstract void CloseSaveExtra();

        public void CloseWtSave()
        {
            projectInfo.CloseWtSaveProject();

            surveyDatabase.CloseWtSave();

            CloseWtSaveExtra();
        }
        protected abstract void CloseWtSaveExtra();

        public bool Exist
        {
            get
            {
                // Checks stop at the first missing part, so ExistExtra runs only when Info and the
                // survey database exist.
                if (projectInfo.Exist == false)
                {
                    return false;
                }
                if (surveyDatabase.Exist == false)
                {
                    return false;
                }
                if (ExistExtra() == false)
                {
                    return false;
                }

                return true;
            }
        }
        protected abstract bool ExistExtra();

        public bool IsEdited
        {
            get
            {
                if (projectInfo.IsEdited)
                {
                    return true;
                }

                if (surveyDatabase.IsEdited)
                {
                    return true;
                }

                // Reached only when neither Info nor the survey database is edited.
                return IsEditedExtra();
            }
        }
        protected abstract bool IsEditedExtra();

        public Core.Enum.ProjectStatusEnum SurveyStatus
        {
            get{
                return ProjectInfo.SurveyStatus;
            }
        }


        /// <summary>
        /// Keys match exactly and case-sensitively in ExtraDatabase, but as case-insensitive
        /// substrings in the partial-name lookup.
        /// </summary>
        protected Dictionary<string, AbDatabase> extraDatabase = new Dictionary<string, AbDatabase>();

        public void AddExtraDatabase(string name, AbDatabase db)
        {
            // A duplicate name shows a message box and keeps the database already registered.
            if (extraDatabase.Keys.Contains(name)) 
            { 
                MessageBox.Show("Cannot Add " + name);
                return; 
            }
            extraDatabase.Add(name, db); 
        }

        public AbDatabase ExtraDatabase(string name)
        {
            if (extraDatabase.Keys.Contains(name)) return extraDatabase[name];
            else return null;
        }

        public AbDatabase ExtraDatabasePartialName(string partialName)
        {
            // Returns the first pair, in dictionary enumeration order, whose key contains the text
            // ignoring case: gps finds RawGPS, and an empty partialName matches the first entry.
            foreach (KeyValuePair<string, AbDatabase> pair in extraDatabase)
            {
                if (pair.Key.ToLower().Contains(partialName.ToLower())) return pair.Value;
            }
            return null; 
        }

        public AbDatabase ExtraDatabaseFilename(string filename)
        {
            foreach (KeyValuePair<string, AbDatabase> pair in extraDatabase)
            {
                // Matches anywhere in the full path ignoring case, so a bare file name is enough.
                if (pair.Value.FileInfo.FullName.ToLower().Contains(filename.ToLower())) return pair.Value;
            }
            return null;
        }

        public AbDatabase[] ExtraDatabaseArray
        {
            get {
                // Copies into a new array, so callers changing it leave the dictionary as it is;
                // ExtraDatabaseName does the same for the keys.
                AbDatabase[] o =new AbDatabase[extraDatabase.Values.Count];
                extraDatabase.Values.CopyTo(o,0);
                return o; 
            }
        }

        public string[] ExtraDatabaseName
        {
            get
            {
                string[] o = new string[extraDatabase.Keys.Count];
                extraDatabase.Keys.CopyTo(o, 0);
                return o;
            }
        }

    }
}
