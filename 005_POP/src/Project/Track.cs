/*
 * Extra project data lives in extraDatabase: one Synchronize database plus one distress database
 * per distress file in the project folder. OpenExtra rebuilds that set and opens the files into
 * it; Database() merges it with the survey databases into one list sorted by name. QuickOpen opens
 * project info, survey and distress data but not the sync file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace POP.Project
{
    public class Track : Core.Project.AbTrack2
    {
        /// <summary>
        /// Filled only by Database(); OpenExtra resets it to null.
        /// </summary>
        KeyValuePair<string, Core.Data.AbDatabase>[] database = null;

        public Track()
        {
        }

        protected override bool ExistExtra()
        {
            return true;
        }

        protected override bool SaveExtra()
        {
            return true;
        }

        protected override void NewExtra()
        {
        }

        protected override void SaveAsExtra()
        {
        }

        protected override void CloseSaveExtra()
        {
        }

        protected override void CloseWtSaveExtra()
        {
        }

        protected override bool IsEditedExtra()
        {
            return false;
        }

        public void OpenDistress(FileInfo[] files, BackgroundWorker worker)
        {
            foreach (FileInfo file in files)
            {
                // Contains rather than equality, so an extension that includes the distress
                // extension is opened as well.
                if (file.Extension.Contains(new Core.Distress.Database().Extension))
                {
                    // The key is the file name with the extension text removed, e.g. road1 plus
                    // the extension gives road1.
                    string name = file.Name.Replace(file.Extension, "");
                    extraDatabase.Add(name, new Core.Distress.Database());
                    if (!extraDatabase[name].Open(file.FullName, worker, openLog))
                    {
                        // Only a corrupted-file error leads to a repair, which gets the Datalist
                        // of the database MaxCountPavementDatabases returns, or null when it
                        // returns null. Other open failures are left as they are.
                        if (extraDatabase[name].Error == Core.Enum.Error.OpenCorruptedFile)
                            ((Core.Distress.Database)extraDatabase[name]).FixCorruptedFile(
                                Core.Devices.Camera.Database.MaxCountPavementDatabases() != null
                                    ? Core.Devices.Camera.Database.MaxCountPavementDatabases().Datalist
                                    : null);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the project's sync file, when there is one, into the Synchronize database that
        /// OpenExtra registers.
        /// </summary>
        public void OpenSync(FileInfo[] files, BackgroundWorker worker)
        {
            string filename = projectInfo.ProjectIndexSyncInfoFilename;
            // Compares normalized full paths, so the project's sync file name matches the folder
            // entry however it is written.
            if (files.Any(file => file.FullName == new FileInfo(filename).FullName))
                extraDatabase[new POP.Synchronize.Database2().ToString()].Open(filename, worker, openLog);
        }

        protected override void OpenExtra(BackgroundWorker bw)
        {
            database = null;
            FileInfo[] files = projectInfo.FileInfo.Directory.GetFiles();
            extraDatabase.Clear();
            // The Synchronize database must be registered before OpenSync, which looks it up by
            // this same key.
            extraDatabase.Add(new POP.Synchronize.Database2().ToString(), new POP.Synchronize.Database2());
            OpenDistress(files, openworker);
            OpenSync(files, openworker);
        }

        public void ExploreFiles()
        {
        }

        public Core.Enum.ProjectStatusEnum SurveyStatus
        {
            get { return ProjectInfo.SurveyStatus; }
        }

        public KeyValuePair<string, Core.Data.AbDatabase>[] Database()
        {
            // The array holds every survey and extra database; survey entries are keyed by unique
            // name, extra ones by database type.
            database = new KeyValuePair<string, Core.Data.AbDatabase>[extraDatabase.Count + surveyDatabase.Count];
            int index = 0;
            for (; index < surveyDatabase.Count; index++)
                database[index] = new KeyValuePair<string, Core.Data.AbDatabase>(surveyDatabase.GetUniqueName(index).ToString(), surveyDatabase.Get(index));

            foreach (Core.Data.AbDatabase db in extraDatabase.Values)
            {
                database[index] = new KeyValuePair<string, Core.Data.AbDatabase>(db.DatabaseType.ToString(), db);
                index++;
            }

            // OrderBy reads all pairs before yielding the first, so copying the sorted pairs back
            // into the same array keeps the order; equal keys keep their earlier order.
            IEnumerable<KeyValuePair<string, Core.Data.AbDatabase>> sorted = database.OrderBy(pair => pair.Key);
            index = 0;
            foreach (KeyValuePair<string, Core.Data.AbDatabase> pair in sorted)
            {
                database[index] = pair;
                index++;
            }
            return database;
        }

        public bool QuickOpen(string filename, BackgroundWorker worker)
        {
            // The sync database is not opened on this path; true is the only return value.
            projectInfo.OpenProject(filename, openLog);
            SurveyDatabase.QuickOpen(projectInfo, worker);
            if (projectInfo.FileInfo.Directory.Exists)
                OpenDistress(projectInfo.FileInfo.Directory.GetFiles(), worker);
            return true;
        }
    }
}
