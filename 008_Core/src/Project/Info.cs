using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core.Security;

namespace Core.Project
{
    /// <summary>
    /// Log message structure
    /// </summary>
    public class ProjectLogStructure : Data.AbElement
    {
        /// <summary>
        /// Create new Log structure
        /// </summary>
        /// <param name="message">Message will came to the structure</param>
        public ProjectLogStructure(string message)
        {
            // Ticks of the current time become the key, so two entries made within the same tick
            // share a key.
            key = DateTime.Now.Ticks;
            // The text is stored as "[time] message"; Message and Datetime split on the brackets
            // and assume this form.
            this.message = "[" + NORRETO.DateTime.ToString(DateTime.Now) + "] " + message;
        }

        /// <summary>
        /// Create new Log with old key and old message
        /// </summary>
        /// <param name="key">key string</param>
        /// <param name="message">log message</param>
        public ProjectLogStructure(string key, string message)
        {
            this.key = Convert.ToInt64(key);
            this.message = message;
        }

        public override string ComposeMessage()
        {
            return message;
        }

        public override void DecomposeMessage()
        {
            
        }

        protected override string MessageHeader()
        {
            return  "Log Message";
        }

        public string Message
        {
            get
            {
                // Takes only the part between the first and second ']', so a message holding ']'
                // is cut, and one without a bracket throws.
                return message.Split(']')[1];
            }
        }
        public string Datetime
        {
            get { return message.Split('[')[1].Split(']')[0]; }
        }

        #region AbElement Member


        public override string ExportString(object[] objects)
        {
            throw new NotImplementedException();
        }

        public override string ExportHeader()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
    /// <summary>
    /// Infomation about project
    /// </summary>
    public class Info : Data.AbDatabase
    {
        /// <summary>
        /// Static, so the data type set by the last OpenProject is shared by every Info instance.
        /// </summary>
        private static Core.Enum.DataType dataType = Core.Enum.DataType.ROSY;
        private System.IO.DirectoryInfo mainProjectDirectory = null;
        private System.IO.DirectoryInfo minorProjectDirectory = null;

        public override System.Drawing.Bitmap Icon
        {
            get { throw new NotImplementedException(); }
        }
        private string name = "";

        public override Data.AbElement ElementExample
        {
            get { return new Data.Element(0); }
        }

        /// <summary>
        /// Type of Database
        /// </summary>
        public override Core.Enum.DatabaseType DatabaseType
        {
            get { return Core.Enum.DatabaseType.Project; }
        }

        /// <summary>
        /// Different For each Database
        /// </summary>
        public override string Extension
        {
            get { return ".project"; }
        }

       private Core.Enum.ProjectStatusEnum surveyStatus = Core.Enum.ProjectStatusEnum.NULL;

        public Core.Enum.ProjectStatusEnum SurveyStatus
        {
            get { return surveyStatus; }
            set { surveyStatus = value; AddProperties("surveyStatus", surveyStatus.ToString()); }
        }

        /// <summary>
        /// Project Infomation
        /// </summary>
        public Info()
        {
            description = "This file contain project infomation and project history";
        }

        public Core.Enum.DataType DataType
        {
            get { return dataType; }
        }
        #region Database Report

        public override void Config(Dictionary<string, string> prop)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Reading/Writing/First-time Load file
        private void AssignMinorProjectDirectory()
        {
            // With "ANY" both directories are the same; otherwise the minor directory is the same
            // path on the other of the two configured drives.
            if (Configuration.MinorDrive == "ANY")
            {
                minorProjectDirectory = new System.IO.DirectoryInfo(mainProjectDirectory.FullName);
            }
            else
            {
                string direct = mainProjectDirectory.FullName;
                // Only the drive letter changes: a path already on the minor drive moves to the
                // major drive letter.
                if (direct[0] == Configuration.MinorDrive[0]) direct = Configuration.MajorDrive[0] + direct.Substring(1);
                else direct = Configuration.MinorDrive[0] + direct.Substring(1);
                minorProjectDirectory = new System.IO.DirectoryInfo(direct);
            }
        }
        /// <summary>
        /// Create new Project
        /// </summary>
        /// <param name="path">Directory of project</param>
        /// <param name="projectname">Project name</param>
        public void NewProject(string path, string projectname)
        {
            NewTime = DateTime.Now;
            name = projectname;
            // The file name starts with the creation time string, which ShortName later strips.
            string filename = path + @"\" + newTimeString + " " + projectname + ".rosy";

            ClearAll();
            fileInfo = new System.IO.FileInfo(filename);
            exist = true;
            isEdited = true;

            Add(new ProjectLogStructure("Create Project."));

            mainProjectDirectory = new System.IO.DirectoryInfo(fileInfo.Directory.FullName);
            AssignMinorProjectDirectory();

            surveyStatus = Core.Enum.ProjectStatusEnum.Waiting;
            // Any existing minor directory is deleted with all its contents before being created
            // again, unless it is the project's own folder ("ANY").
            if (minorProjectDirectory.Exists && minorProjectDirectory.FullName != mainProjectDirectory.FullName) minorProjectDirectory.Delete(true);

            mainProjectDirectory.Create();
            minorProjectDirectory.Create();

            // Only the directory name is stored, and DatabaseExtraSetting rebuilds it relative to
            // the project file.
            AddProperties("projectDirectory", mainProjectDirectory.Name);
            AddProperties("surveyStatus", surveyStatus.ToString());

            SaveProject();
        }


        public override void ClearExtraSetting()
        {
        }

        /// <summary>
        /// Save project to another file
        /// </summary>
        /// <param name="filename">new project filename</param>
        public void SaveProjectAs(string filename)
        {
            System.IO.FileInfo file = new System.IO.FileInfo(filename);
            // Drops the last five characters, the ".rosy" extension, to name the project directory
            // after the new file.
            AddProperties("projectDirectory", file.Name.Remove(file.Name.Length - 5, 5));
            SaveAs(filename);
        }

        /// <summary>
        /// Open project or survey data by its file extension
        /// </summary>
        /// <param name="filename">project or data filename</param>
        /// <param name="openlog">log of opening</param>
        public void OpenProject(string filename, OpenLog openlog)
        {
            System.IO.FileInfo file = new System.IO.FileInfo(filename);
            // Every opened file is read-only, including project files.
            isReadOnly = true;

            switch (file.Extension.ToLower())
            {
                case ".rosy":
                    dataType = Core.Enum.DataType.ROSY;
                    Open(filename, (System.ComponentModel.BackgroundWorker)null, (OpenLog)null);
                    exist = true;
                    break;
                case ".ref":
                    dataType = Core.Enum.DataType.ARRB;
                    OpenDataFile(filename);
                    break;
                case ".jpg":
                case ".avi":
                    dataType = Core.Enum.DataType.IMAGES;
                    OpenDataFile(filename);
                    break;
                case ".csv":
                    dataType = Core.Enum.DataType.CSV;
                    OpenDataFile(filename);
                    break;
                // Unknown extensions return early with no log text and leave exist false.
                default:
                    dataType = Core.Enum.DataType.NULL;
                    exist = false;
                    return;
            }
            // The history list's quick open passes no log.
            if (openlog != null) openlog.AddText(" " + dataType.ToString() + " Datatype");
        }

        /// <summary>
        /// Use a data file that is not a project file as a finished project
        /// </summary>
        /// <param name="filename">data filename</param>
        private void OpenDataFile(string filename)
        {
            // Data files have no project properties, so their own folder is used as the main
            // directory and the status is set to Done.
            fileInfo = new System.IO.FileInfo(filename);
            surveyStatus = Core.Enum.ProjectStatusEnum.Done;
            mainProjectDirectory = new System.IO.DirectoryInfo(fileInfo.Directory.FullName);
            AssignMinorProjectDirectory();
            exist = true;
        }

        /// <summary>
        /// Set this database value
        /// </summary>
        /// <param name="substring">substring after trimmed</param>
        protected override void SetInitValue(string[] substring)
        {
            initValue = new ProjectLogStructure(substring[0], substring[1]);
        }

        /// <summary>
        /// Set elements in Database
        /// </summary>
        /// <param name="index">index to set</param>
        /// <returns>true if set all element correctly</returns>
        protected override bool SetElement(int index)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Set elements in Database
        /// </summary>
        /// <param name="substring">substring after trimmed</param>
        /// <returns>true if set all element correctly</returns>
        protected override bool SetElement(string[] substring)
        {
            try
            {
                // Expects three fields: index, key and message; any parse failure makes the line
                // be reported as unreadable instead of throwing.
                Set(Convert.ToInt32(substring[0]), new ProjectLogStructure(substring[1], substring[2]));
                return true;
            }
            catch
            {
                return false;
            }
        }
        protected override bool SetElement2(string line)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Inherit For new database Converter
        /// </summary>
        protected override void ConvertDatabase()
        {
        }

        /// <summary>
        /// extra setting for each Database when sucessful open file
        /// </summary>
        /// <returns>True if paramenter sucessfully processed</returns>
        protected override bool DatabaseExtraSetting()
        {
            // An unknown or missing status string becomes NULL.
            surveyStatus = Core.Enum.Convert.ToStatusEnum(GetProperties("surveyStatus"));
            mainProjectDirectory = new System.IO.DirectoryInfo(fileInfo.Directory.FullName + "\\" + GetProperties("projectDirectory"));
            // Falls back to the project file's folder when the stored directory is gone, for
            // example after the project was moved.
            if (!mainProjectDirectory.Exists) mainProjectDirectory = fileInfo.Directory;

            AssignMinorProjectDirectory();

            return true;
        }

        protected override void DatabaseExtraSetting2()
        {
            throw new NotImplementedException();
        }

        protected override bool FileNotExisted()
        {
            return false;
        }

        #endregion

        #region Export Info
        public bool SaveProject()
        {
            AddProperties("surveyStatus", surveyStatus.ToString());
            return Save();
        }

        public void CloseSaveProject()
        {
            Add(new ProjectLogStructure("Close Project."));
            SaveProject();
            CloseSave();
            // Clearing the directories makes the directory and file name properties throw until
            // another project is opened.
            mainProjectDirectory = null;
            minorProjectDirectory = null;
            fileInfo = null;
            surveyStatus = Core.Enum.ProjectStatusEnum.NULL;
        }

        public void CloseWtSaveProject()
        {
            Add(new ProjectLogStructure("Close Project."));
            CloseWtSave();
            mainProjectDirectory = null;
            minorProjectDirectory = null;
            fileInfo = null;
            surveyStatus = Core.Enum.ProjectStatusEnum.NULL;
        }

        /// <summary>
        /// Project fullname not include extension
        /// </summary>
        public string Fullname
        {
            get
            {
                if (fileInfo != null)
                    return fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length);
                else
                    return "Unname Project";
            }
        }

        /// <summary>
        /// Project Short name with remove timestamp from the name
        /// </summary>
        public string ShortName
        {
            get
            {
                // A name given at creation wins; otherwise the time string and extension are
                // removed from the file name.
                if (name != "") return name;
                if (fileInfo == null) return "";
                else return NORRETO.DateTime.RemoveTimeString(fileInfo.Name).Replace(fileInfo.Extension, "");
            }
        }

        /// <summary>
        /// Directory project
        /// </summary>
        public string MainProjectDirectory
        {
            get { return mainProjectDirectory.FullName; }
        }
        public string MinorProjectDirectory
        {
            get { return minorProjectDirectory.FullName; }
        }


        /// <summary>
        /// Route information filename
        /// </summary>
        public string RouteInfoFilename
        {
            get { return MainProjectDirectory + @"\RouteInfo" + new Route.Database().Extension; }
        }

        /// <summary>
        /// there are 2 Odometer in 2 directory this is pavement odometer and this is filename of pavement odometer 
        /// </summary>
        public string OdometerInfoFilename
        {
            get { return MainProjectDirectory + @"\OdometerInfo" + new Devices.Odometer.Database().Extension; }
        }
        /// <summary>
        /// Gyroscope information filename
        /// </summary>
        public string GyroscopeInfoFilename
        {
            get { return MainProjectDirectory + @"\GyroscopeInfo" + new Devices.Gyroscope.Database().Extension; }
        }
        /// <summary>
        /// camera image information filename
        /// </summary>
        public string PavementImageInfoFilename
        {
            // Pavement files go in the minor directory and all other device files in the main one.
            get { return MinorProjectDirectory + @"\PavementImageInfo" + new Devices.Camera.Database().Extension; }
        }
        /// <summary>
        /// camera image information filename
        /// </summary>
        public string RightAssetImageInfoFilename
        {
            get { return MainProjectDirectory + @"\RightAssetImageInfo" + new Devices.Camera.Database().Extension; }
        }
        /// <summary>
        /// camera image information filename
        /// </summary>
        public string LeftAssetImageInfoFilename
        {
            // The file name is spelled "LefttAssetImageInfo"; existing projects use it, so
            // changing it breaks finding their files.
            get { return MainProjectDirectory + @"\LefttAssetImageInfo" + new Devices.Camera.Database().Extension; }
        }
        /// <summary>
        /// camera image information filename
        /// </summary>
         public string CenterAssetImageInfoFilename
         {
            get { return MainProjectDirectory + @"\CenterAssetImageInfo" + new Devices.Camera.Database().Extension; }
        }

        /// <summary>
        /// GPS information filename
        /// </summary>
        public string GPSInfoFilename
        {
            get { return MainProjectDirectory + @"\GPSInfo" + new Devices.GPS.Database().Extension; }
        }

        /// <summary>
        /// Superelevtion information filename
        /// </summary>
        public string SuperElevationFilename
        {
            get { return MainProjectDirectory + @"\SuperElevation" + new Devices.Superelevation.Database().Extension; }
        }

        /// <summary>
        /// IRI information filename
        /// </summary>
        public string IRIFilename
        {
            get { return MainProjectDirectory + @"\BumpIntegrator" + new Devices.IRI.Database().Extension; }
        }

        /// <summary>
        /// Road curve information filename
        /// </summary>
        public string RoadCurveFilename
        {
            get { return MainProjectDirectory + @"\RoadCurveInfo.curve"; }
        }

        /// <summary>
        /// Event information filename
        /// </summary>
        public string EventInfoFilename
        {
            get { return MainProjectDirectory + @"\EventInfo" + new Event.Database().Extension; }
        }

        /// <summary>
        /// Pavement distress Datbase
        /// </summary>
        public string RatedDistressInfoFilename
        {
            get { return MainProjectDirectory + @"\RatedDistressInfo" + new Distress.Database().Extension; }
        }

        public string ProjectIndexSyncInfoFilename
        {
            get { return MainProjectDirectory + @"\" + Fullname + " ProjectIndexSyncInfo.index"; }
        }
        /// <summary>
        /// Manual rating filename
        /// </summary>
        public string ManualRatingInfoFilename
        {
            get { return MainProjectDirectory + "\\" + Fullname + " ManualRatingInfo" + new Distress.Database().Extension; }
        }
        public string DuroiFilename
        {
            get { return MainProjectDirectory + "\\" + Fullname + " Duroi" + new Distress.Database().Extension; }
        }
        /// <summary>
        /// Marker Informantion filename
        /// </summary>
        public string MarkerInfoFilename
        {
            get { return MainProjectDirectory + @"\MarkerInfo" + new Event.Database().Extension; }
        }

        public string EvaluateInfoFilename
        {
            get { return MainProjectDirectory + @"\EvaluateInfo.txt"; }
        }


        public string GetDevicetFilename2(string uniqueName, Core.Enum.DatabaseType dbType)
        {
            Data.AbDatabase database = Core.Enum.Convert.ToDatabase(dbType);
            string extension = ".txt";
            if (database != null) extension = database.Extension;
            // Uses ".txt" when the type has no database class; the folder is chosen by
            // GetDirectory.
            return GetDirectory(uniqueName) + "\\" + SaveFilename2 + " " + uniqueName + extension;
        }

        public string GetDirectory(string uniqueName)
        {
            // Any name containing "pavement", in any case, goes to the minor directory.
            if (uniqueName.ToLower().Contains("pavement")) return MinorProjectDirectory;
            else return MainProjectDirectory;
        }

        /// <summary>
        /// file name before saving file
        /// </summary>
        public string SaveFilename2
        {
            get { return newTimeString + " " + ShortName; }
        }

        /// <summary>
        /// Error.log filename in error log formar
        /// </summary>
        public string ErrorLogInfoFilename
        {
            get { return MainProjectDirectory + "\\" + SaveFilename2 + "Error.log"; }
        }
        /// <summary>
        /// Road curve export in Csv format (overide Road coord)
        /// </summary>
        public string ExportRoadCurveFilenameCSV
        {
            get { return MainProjectDirectory + @"\" + SaveFilename2 + " RoadCurve.csv"; }
        }

        /// <summary>
        /// Road Curve exportin Jpeg format
        /// </summary>
        public string ExportRoadCuverFilenameJPEG
        {
            get { return MainProjectDirectory + @"\" + SaveFilename2 + " RoadCurve.jpg"; }
        }

        /// <summary>
        /// Marker exporting format
        /// </summary>
        public string ExportMarkerFilenameCSV
        {
            get { return MainProjectDirectory + @"\" + SaveFilename2 + " marker.csv"; }
        }

        /// <summary>
        /// Event export format
        /// </summary>
        public string ExportEventFilenameCSV
        {
            get { return MainProjectDirectory + @"\" + SaveFilename2 + " event.csv"; }
        }

        /// <summary>
        /// Distress export format
        /// </summary>
        public string ExportDistressFilenameCSV
        {
            get { return MainProjectDirectory + @"\" + SaveFilename2 + " Distress.csv"; }
        }

        /// <summary>
        /// Export IRI calibration
        /// </summary>
        public string ExportIRICalibrationCSV
        {
            get { return MainProjectDirectory + @"\" + SaveFilename2 + " IRICalibration.csv"; }
        }


        public string PavementCalibrationFilename
        {
            get { return MainProjectDirectory + @"\" + Fullname + " " + StaticInfo.PavmentCalibrationFilename; }
        }
        #endregion

        #region General Reading Info
        /// <summary>
        /// Returns the time of the first log entry holding the text, or an empty string if none
        /// does.
        /// </summary>
        private string FindTime(string message)
        {
            ProjectLogStructure data;
            for (int i = 0; i < Count; i++)
            {
                data = (ProjectLogStructure)Get(i);
                if (data.Message.Contains(message)) return data.Datetime;
            }
            return "";
        }

        private string FindMessage(string message)
        {
            ProjectLogStructure data;
            for (int i = 0; i < Count; i++)
            {
                data = (ProjectLogStructure)Get(i);
                if (data.Message.Contains(message)) return data.Message;
            }
            return "";
        }

        #region Date and Time
        /// <returns>return Like "นวคม 6, 2552"</returns>
        public string SurveyDate()
        {
            return NORRETO.DateTime.ToString(NORRETO.DateTime.FromString(fileInfo.Name));
        }

        public string StartSurveyTime()
        {
            if (dataType == Core.Enum.DataType.ROSY)
                return FindTime("Start Survey");
            else if (DataType == Core.Enum.DataType.ARRB)
            {
                // For ARRB files the date and time are the first 20 characters of the file name.
                return fileInfo.Name.Remove(20);
            }
            else return NORRETO.DateTime.ToString(new DateTime());
        }
        public string StopSurveyTime()
        {
            return FindTime("Stop Survey");
        }
        public string CreateProjectTime()
        {
            return FindTime("Create Project");
        }

        public string ExportCurveTime()
        {
            return FindTime("Export Road Curve");
        }

        public string ExportCurveMessage()
        {
            return FindMessage("Export Road Curve");
        }

        #endregion
        public string Text(string seperator)
        {
            string line = "";
            line += "Project Name:" + seperator + ShortName; line += "\r\n";
            // The ROSY time comes from the log, so this depends on the "Start Survey" entry and on
            // the date format NORRETO.DateTime reads.
            line += "Survey Date:" + seperator + "\"" + NORRETO.DateTime.FromString(StartSurveyTime()).ToLongDateString() + "\""; line += "\r\n";
            line += "Vehicle:" + seperator + GetProperties("vehicle"); line += "\r\n";
            line += "Surveyor:" + seperator + GetProperties("surveyor"); line += "\r\n";
            return line;
        }
        #endregion

    }
}
