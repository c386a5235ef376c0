/*
 * Keeps all device databases of a survey project in one ordered collection keyed by unique name,
 * and loads them from the project's folders. Open either loads every device file of a folder
 * project or builds a single camera database from an .avi video, while QuickOpen makes a lighter
 * pass that loads reference and odometer files in full and reads only headers of the rest. The
 * open methods store the worker, log and project info in fields that Adddatabase and FileList then
 * read, so projectInfo must be set before FileList runs. A second map records the first file path
 * seen for each unique name, and the typed properties find databases by matching the type's name.
 */
using System.Linq;

namespace Core.Devices {
    public partial class SurveyDatabase2 {
        /// <summary>
        /// Keys are unique names and insertion order is kept, so Get(int) and GetUniqueName follow
        /// the order in which databases were first added; replacing a value keeps its position.
        /// </summary>
        private System.Collections.Specialized.OrderedDictionary database;
        private Core.Project.Info projectInfo;
        /// <summary>
        /// Unique name to the path of the first file found for it; later files for the same name
        /// are not recorded.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> deviceFilenameList;

        /// <summary>
        /// Set by OpenVideo and OpenFullProject and read by the Adddatabase overloads that take a
        /// filename; QuickOpen does not set it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker openworker = null;
        /// <summary>
        /// Set only by Open and may be null; each use either checks it or passes it on.
        /// </summary>
        private Core.Project.OpenLog openlog = null;

        #region Initialize
        public SurveyDatabase2() {
            database = new System.Collections.Specialized.OrderedDictionary();
            deviceFilenameList = new System.Collections.Generic.Dictionary<string, string>();
        }

        public void Adddatabase(Data.AbDatabase db) {
            // A database whose unique name is already present replaces the stored one.
            if (!database.Contains(db.UniqueName)) database.Add(db.UniqueName, db);
            else set(db.UniqueName, db);
        }
        public void Adddatabase(Data.AbDatabase db, string filename) {
            string name = "Opening ";
            // When the name is already present, the stored database is opened instead of db, and
            // the log says " Adding " rather than "Opening ".
            if (database.Contains(db.UniqueName)) {
                db = Get(db.UniqueName);
                name = " Adding ";
            }
            // These six types are loaded in full; any other type only has its header read, and the
            // log notes "Header of".
            if (
                db.DatabaseType == Core.Enum.DatabaseType.Camera ||
                db.DatabaseType == Core.Enum.DatabaseType.Odometer ||
                db.DatabaseType == Core.Enum.DatabaseType.GPS ||
                db.DatabaseType == Core.Enum.DatabaseType.Event ||
                db.DatabaseType == Core.Enum.DatabaseType.Reference ||
                db.DatabaseType == Core.Enum.DatabaseType.Error) db.Open(filename, openworker, openlog);
            else {
                db.OpenHeader(filename, openworker);
                name = name + "Header of ";
            }
            // Example: a new database named X whose FileInfo names a.gps logs "Opening X.
            // (a.gps)".
            name = name + db.UniqueName + ". (" + db.FileInfo.Name;
            name = name + ")";
            if (openlog != null) openlog.AddText(name);
            Adddatabase(db);
        }

        public void Adddatabase(string uniqueName, Data.AbDatabase db, string filename) {
            // Reuses the database already stored under uniqueName, if there is one, and always
            // opens it in full.
            if (database.Contains(uniqueName)) db = Get(uniqueName);
            db.Open(filename, openworker, openlog);
            Adddatabase(db);
        }

        public string GetUniqueName(int index) {
            string[] keys = new string[Count];
            database.Keys.CopyTo(keys, 0);
            // The index follows insertion order; an index outside 0..Count-1 throws.
            return keys[index];
        }

        public System.Collections.ArrayList GetDatabaseUniqueNameList() {
            string[] keys = new string[Count];
            database.Keys.CopyTo(keys, 0);
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            for (int i = 0; i < keys.Length; i++) al.Add(keys[i]);
            // Sorted copy of the names, independent of insertion order.
            al.Sort();
            return al;
        }

        public Data.AbDatabase Get(int index) {
            // An index at or past the count gives null.
            return index < database.Keys.Count ? database[index] as Data.AbDatabase : null;
        }

        public Data.AbDatabase Get(string uniquename) {
            return database.Contains(uniquename) ? database[uniquename] as Data.AbDatabase : null;
        }

        public Data.AbDatabase Get(Core.Enum.DatabaseType dbType) {
            // Matches the type's name as a case-insensitive substring, not as an exact key; see
            // GetPartial.
            return this.GetPartial(dbType.ToString());
        }

        public Data.AbDatabase GetPartial(string uniquename) {
            return GetPartial(new string[] { uniquename });
        }

        /// <summary>
        /// The outer loop runs over the keys, so the first key in insertion order that contains any
        /// pattern wins, whatever the order of the patterns. Returns null when nothing matches.
        /// </summary>
        public Data.AbDatabase GetPartial(string[] uniquename) {
            foreach (string s in database.Keys) {
                foreach (string u in uniquename) {
                    if (s.ToLower().Contains(u.ToLower())) return database[s] as Data.AbDatabase;
                }
            }
            return null;
        }

        public void set(string uniquename, Data.AbDatabase db) {
            if (database.Contains(uniquename)) database[uniquename] = db;
            else database.Add(uniquename, db);
        }

        public void SetPartail(string uniquename, Data.AbDatabase db) {
            SetPartail(new string[] { uniquename }, db);
        }

        /// <summary>
        /// Replaces the first key that contains a pattern; with no match, db is added under the
        /// first pattern as its key. An empty pattern array changes nothing.
        /// </summary>
        public void SetPartail(string[] uniquename, Data.AbDatabase db) {
            if (uniquename.Length == 0) return;
            foreach (string s in database.Keys) {
                foreach (string u in uniquename) {
                    if (s.ToLower().Contains(u.ToLower())) {
                        set(s, db);
                        // Returning at once means the key enumeration does not continue after the
                        // dictionary has been changed.
                        return;
                    }
                }
            }
            database.Add(uniquename[0], db);
        }

        public void Clear() {
            database.Clear();
            deviceFilenameList.Clear();
        }

        /// <summary>
        /// Keeps the loaded databases; only the project and the device file list are reset.
        /// </summary>
        public void New(Project.Info project) {
            projectInfo = project;
            deviceFilenameList.Clear();
        }


        /// <summary>
        /// Returns the files of directory, followed by those of the minor project directory when it
        /// differs from the main one; a missing directory gives an empty array.
        /// </summary>
        private System.IO.FileInfo[] FileList(System.IO.DirectoryInfo directory) {
            if (!directory.Exists) return new System.IO.FileInfo[0];

            System.IO.FileInfo[] subFileInfo = directory.GetFiles();

            if (projectInfo.MainProjectDirectory != projectInfo.MinorProjectDirectory) {
                System.IO.DirectoryInfo minorDirectory = new System.IO.DirectoryInfo(projectInfo.MinorProjectDirectory);
                System.IO.FileInfo[] a = directory.GetFiles();
                System.IO.FileInfo[] b = minorDirectory.GetFiles();
                subFileInfo = new System.IO.FileInfo[a.Length + b.Length];
                int count = 0;
                foreach (System.IO.FileInfo info in a) {
                    subFileInfo[count] = info;
                    count++;
                }
                foreach (System.IO.FileInfo info in b) {
                    subFileInfo[count] = info;
                    count++;
                }
            }
            return subFileInfo;
        }

        public void QuickOpen(Project.Info project, System.ComponentModel.BackgroundWorker worker) {
            projectInfo = project;
            this.Clear();

            // Only the top level of the main directory, plus the minor one through FileList, is
            // scanned; subfolders are not.
            System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(project.MainProjectDirectory);
            System.IO.FileInfo[] subFileInfo = this.FileList(directory);
            bool refOpened = false;
            foreach (System.IO.FileInfo info in subFileInfo) {
                Data.AbDatabase db = Configuration.GetDatabase(info);
                if (db == null) continue;
                if (db.DatabaseType == Core.Enum.DatabaseType.Reference) {
                    // Each further reference file raises a warning but is still opened and added.
                    if (refOpened) System.Windows.Forms.MessageBox.Show("More than one Reference file found!\r\nYou are now using" + info.Name + ".", "Error!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    db.Open(info.FullName, null, openlog);
                    this.Adddatabase(db);
                    refOpened = true;
                }
                else {
                    // The first file seen wins for each unique name.
                    if (!deviceFilenameList.Keys.Contains(db.UniqueName)) deviceFilenameList.Add(db.UniqueName, info.FullName);
                    // Odometer data is loaded in full through the three-argument Adddatabase; any
                    // other device only has its header read, with the worker for progress.
                    if (db.DatabaseType == Core.Enum.DatabaseType.Odometer) {
                        db.IsReadOnly = true;
                        this.Adddatabase(db.UniqueName, db, info.FullName);
                    }else{
                        db.OpenHeader(info.FullName, worker);
                        db.IsReadOnly = true;
                        this.Adddatabase(db);
                    }
                }
            }
        }

        public void Open(Project.Info project, System.ComponentModel.BackgroundWorker bw, Core.Project.OpenLog openLog) {
            this.openlog = openLog;

            // Clears a list held by the camera Database type before any new camera database is
            // built.
            Devices.Camera.Database.ClearDatabasesList();

            // Other data types, and image projects that are not .avi, load nothing and leave this
            // collection as it was.
            if (project.DataType == Core.Enum.DataType.ARRB || project.DataType == Core.Enum.DataType.ROSY) OpenFullProject(project, bw);
            else if (project.DataType == Core.Enum.DataType.IMAGES && project.FileInfo.Extension.ToLower() == ".avi") OpenVideo(project, bw);
        }

        /// <summary>
        /// One camera database over the video, one element per frame. A video has no time stamps,
        /// so a frame's key is the file's write time plus the frame's time in the video.
        /// </summary>
        private void OpenVideo(Project.Info project, System.ComponentModel.BackgroundWorker bw) {
            this.openworker = bw;
            this.projectInfo = project;
            this.Clear();
            string video = project.FileInfo.FullName;
            int count = Video.FrameGrabber.FrameCount(video);
            DexterLib.MediaDetClass media = new DexterLib.MediaDetClass();
            media.Filename = video;
            // Frame keys are ticks counted from the file's last write time.
            long begin = project.FileInfo.LastWriteTime.Ticks;
            Devices.Camera.Database db = new Devices.Camera.Database();
            db.New(video);
            for (int i = 0; i < count; i++) {
                // Progress is the share of frames done, 0 to 99.
                if (bw != null) bw.ReportProgress((int)((double)i / count * 100.0), "Opening " + project.FileInfo.Name);
                // Example: at 25 frames per second, frame 50 is 2 s into the video, so its key is
                // begin plus 20,000,000 ticks.
                db.Add(new Devices.Camera.Element(video, begin + (long)(i / media.FrameRate * System.TimeSpan.TicksPerSecond), i));
            }
            db.IsReadOnly = true;
            if (openlog != null) openlog.AddText("Opening " + db.UniqueName + ". (" + project.FileInfo.Name + ", " + count + " frames)");
            this.Adddatabase(db);
        }

        private void OpenFullProject(Project.Info project, System.ComponentModel.BackgroundWorker background) {
            this.openworker = background;
            this.projectInfo = project;
            this.Clear();
            this.deviceFilenameList.Clear();
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(project.MainProjectDirectory);
            System.IO.FileInfo[] subFileInfo = this.FileList(dir);

            // Each file is tested against every database type, with a fresh instance for each
            // type; every type that claims the file adds it, so one file can feed several
            // databases.
            for (int j = 0; j < subFileInfo.Length; j++) {
                // Progress is the share of files already handled, 0 to 99.
                if (this.openworker != null) this.openworker.ReportProgress((int)(((float)j / (float)subFileInfo.Length) * 100), "Opening SurveyDatabase.");

                foreach (Core.Enum.DatabaseType dt in System.Enum.GetValues(typeof(Core.Enum.DatabaseType))) {
                    Data.AbDatabase db = Enum.Convert.ToDatabase(dt);
                    if (db == null) continue;
                    if (db.IsDatabase(subFileInfo[j])) {
                        db.IsReadOnly = true;
                        this.Adddatabase(db, subFileInfo[j].FullName);
                        if (!deviceFilenameList.ContainsKey(db.UniqueName)) deviceFilenameList.Add(db.UniqueName, subFileInfo[j].FullName);
                    }
                }
            }
        }
        #endregion

        #region Save
        public bool Save() {
            bool s = false;
            foreach (Data.AbDatabase db in database.Values) {
                // Save runs on every database because it is evaluated before s; the result is true
                // if any save returned true, and false for an empty collection.
                s = db.Save() ? true : s;
            }
            return s;
        }

        public void CloseSave() {
            foreach (string s in database.Keys) ((Data.AbDatabase)database[s]).CloseSave();
        }

        public void CloseWtSave() {
            foreach (string s in database.Keys) ((Data.AbDatabase)database[s]).CloseWtSave();
        }
        #endregion

        #region Property
        /// <summary>
        /// True only when every database exists, and true for an empty collection; once one is
        /// false, the rest are not queried.
        /// </summary>
        public bool Exist {
            get {
                bool e = true;
                foreach (string k in database.Keys) {
                    e = e && ((Data.AbDatabase)database[k]).Exist;
                }
                return e;
            }
        }
        /// <summary>
        /// True when any database is edited; querying stops after the first one.
        /// </summary>
        public bool IsEdited {
            get {
                bool e = false;
                foreach (string k in database.Keys) {
                    e = e || ((Data.AbDatabase)database[k]).IsEdited;
                }
                return e;
            }
        }
        /// <summary>
        /// Applies only to the databases present now; ones added later keep their own setting.
        /// </summary>
        public bool isReadOnly {
            set {
                foreach (Data.AbDatabase db in database.Values) {
                    db.IsReadOnly = value;
                }
            }
        }
        public int Count {
            get { return database.Count; }
        }
        public double SurveyDistance() {
            // Looks up the exact keys "Reference" and "Odometer", unlike RouteDB and OdoDB, which
            // match by substring; gives 0 when either is missing.
            Core.Route.Database rdb = Get(Core.Enum.DatabaseType.Reference.ToString()) as Core.Route.Database;
            Devices.Odometer.Database odo = Get(Core.Enum.DatabaseType.Odometer.ToString()) as Devices.Odometer.Database;
            if (rdb != null && odo != null) return rdb.SurveyDistance(odo);
            return 0;
        }
        /// <summary>
        /// Checks the device file list, not the loaded databases, so a name appears here only if a
        /// file was recorded for it.
        /// </summary>
        public bool Contains(string device) {
            return deviceFilenameList.Keys.Contains(device);
        }
        public string GetFilename(string device) {
            if (Contains(device)) return deviceFilenameList[device];
            else return "";
        }

        /// <summary>
        /// The getters match by substring through GetPartial, while the setters write under the
        /// exact type name, so a getter can return a database stored under a different key than the
        /// setter uses.
        /// </summary>
        public Route.Database RouteDB {
            get {
                return Get(Core.Enum.DatabaseType.Reference) as Route.Database;
            }
            set {
                set(Core.Enum.DatabaseType.Reference.ToString(), value);
            }
        }

        public Devices.Odometer.Database OdoDB {
            get {
                return Get(Core.Enum.DatabaseType.Odometer) as Devices.Odometer.Database;
            }
            set {
                set(Core.Enum.DatabaseType.Odometer.ToString(), value);
            }
        }

        public Devices.GPS.Database GPSDB {
            get {
                return Get(Core.Enum.DatabaseType.GPS) as Devices.GPS.Database;
            }
            set {
                set(Core.Enum.DatabaseType.GPS.ToString(), value);
            }
        }

        public Event.Database EventDB {
            get {
                return Get(Core.Enum.DatabaseType.Event) as Event.Database;
            }
            set {
                set(Core.Enum.DatabaseType.Event.ToString(), value);
            }
        }
        /// <summary>
        /// Matches keys containing "rating" or "manual"; the setter replaces the first such
        /// database or, if none exists, adds one under "rating".
        /// </summary>
        public Distress.Database RatingDB {
            get {
                return GetPartial(new string[] { "rating", "manual" }) as Distress.Database;
            }
            set {
                SetPartail(new string[] { "rating", "manual" }, value as Data.AbDatabase);
            }
        }
        #endregion
    }
}
