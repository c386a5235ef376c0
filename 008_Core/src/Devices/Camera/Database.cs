using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using NORRETO;
using Drawing;
using Core.Data;
using Core.Project;
using Core.Enum;
using Convert = System.Convert;
using Core.Devices.Camera.PavementCalibration;
using Core.Devices.GPS;
using Core.Devices.Odometer;
using Core.Route;


namespace Core.Devices.Camera
{
    /// <summary>
    /// Camera log database for both pavement and asset cameras. Each opened instance registers
    /// itself in one of two static registries keyed by its unique name, so the registries outlive
    /// any single instance until ClearDatabasesList is called.
    /// </summary>
    public class Database : AbDatabase
    {
        #region Static
        /// <summary>
        /// Sorted by unique name, so iteration order is the order in which pavement frames are
        /// merged left to right and the order used by PavementDatabases[n].
        /// </summary>
        static SortedDictionary<string, Database> pavementDatabases = new SortedDictionary<string, Database>();
        static SortedDictionary<string, Database> assetDatabases = new SortedDictionary<string, Database>();
        /// <summary>
        /// Prefix used to build pavement unique names and later tested with Contains to tell
        /// pavement databases from asset ones.
        /// </summary>
        static string PavmentWord { get { return "PavementCamera"; } }
        static string AssetWord { get { return "AssetCamera"; } }
        #endregion

        /// <summary>
        /// Written on each export step but not read here; it holds the distance reached in the
        /// current export loop.
        /// </summary>
        double saveImagesDistanceProgress;

        #region Pavement Database
        /// <summary> 
        /// All opened pavement database.
        /// </summary>
        public static Database[] PavementDatabases
        {
            get
            {
                // Returns a copy, so callers can index it while the registry changes; index n
                // matches the sorted key order.
                Database[] temp = new Database[pavementDatabases.Count];
                pavementDatabases.Values.CopyTo(temp, 0);
                return temp;
            }
        }
        /// <summary> 
        /// All opened asset database.
        /// </summary>
        public static Database[] AssetDatabases
        {
            get
            {
                Database[] temp = new Database[assetDatabases.Count];
                assetDatabases.Values.CopyTo(temp, 0);
                return temp;
            }
        }
        #endregion

        #region Override Field
        /// <summary>
        /// Get the bitmap of Camera icon.
        /// </summary>
        public override Bitmap Icon
        {
            get { return Images.Open(Application.StartupPath + "\\db_ico\\ico_camera.jpg"); }
        }

        /// <summary>
        /// [Example] Example element for defining and identifying the database element.
        /// </summary>
        public override AbElement ElementExample
        {
            get { return new Element("Example"); }
        }

        /// <summary>
        /// Builds the unique name from the file name and also stores it in uniqueName as a side
        /// effect. Only .txt files can be recognised; anything else stays UnknowUniqueName.
        /// </summary>
        private string GetUniqueName(FileInfo file)
        {
            this.uniqueName = Configuration.UnknowUniqueName;
            if (file.Extension.ToLower().Contains("txt"))
            {
                string[] pavement;
                string[] asset;
                if (file.Name.Contains(Configuration.Pavement))
                {
                    pavement = Configuration.PavementList;
                    // No break: if several list entries occur in the name, the last match wins.
                    // Names are 1-based, e.g. index 0 gives "PavementCamera1 " followed by the
                    // entry.
                    for (int n = 0; n < pavement.Length; n++)
                        if (file.Name.Contains(pavement[n]))
                            this.uniqueName = PavmentWord + (n + 1) + " " + pavement[n];
                }
                else if (file.Name.Contains(Configuration.Asset))
                {
                    asset = Configuration.AssetList;
                    // Asset names carry only the 1-based number, with no list entry appended.
                    for (int n = 0; n < asset.Length; n++)
                        if (file.Name.Contains(asset[n]))
                            this.uniqueName = AssetWord + (n + 1);
                }
            }
            return this.uniqueName;
        }

        /// <summary>
        /// [Override] Whether the file is Camera Database  
        /// </summary>
        /// <param name="file">File.</param>
        /// <returns>True if this is.</returns>
        public override bool IsDatabase(FileInfo file)
        {
            // Calling this overwrites uniqueName on the instance used for the test.
            return this.GetUniqueName(file) != Configuration.UnknowUniqueName;
        }
        #endregion

        #region Pavement Calibration
        /// <summary>
        /// Pavement calibration setting.
        /// </summary>
        Core.Devices.Camera.PavementCalibration.Element calibrate = null;
        public Core.Devices.Camera.PavementCalibration.Element Calibration
        {
            set
            {
                // A calibration is accepted when its Name appears in this database's file name or
                // unique name, as the search that loads one accepts it; otherwise the assignment is
                // silently ignored. A null value throws once fileInfo is set.
                if (fileInfo != null && (fileInfo.Name.Contains(value.Name) || UniqueName.Contains(value.Name)))
                    calibrate = value;
            }
            get { return calibrate; }
        }
        #endregion

        #region Override Method - Export
        /// <summary>
        /// [Override] Whether the this database is allowed to be exported to new image files. 
        /// </summary>
        public override bool CanExport
        {
            get { return true; }
        }

        /// <summary>
        /// [Override] The type of this database.
        /// </summary>
        public override DatabaseType DatabaseType
        {
            get { return DatabaseType.Camera; }
        }

        /// <summary>
        /// [Override] The name of database during exported. 
        /// </summary>
        public override string ExportName
        {
            // Export names follow the unique name, e.g. "AssetCamera2" becomes "AssetImage2".
            get { return uniqueName.Replace("Camera", "Image"); }
        }

        /// <summary>
        /// [Override] Returns the file extension.
        /// </summary>
        public override string Extension
        {
            get { return ".image"; }
        }

        /// <summary>
        /// Writes one JPEG per distance step, taken only at route points, plus one CSV row per
        /// image. startindex carries numbering across calls: 0 starts a new CSV with a header, and
        /// any other value appends to it.
        /// </summary>
        public void SaveImages(ref int startindex, string savefilename,
                        double distance, bool flipVertical, bool flipHorizontal,
                        Core.Route.Database routedb, Core.Devices.GPS.Database gpsdb,
                        Core.Devices.Odometer.Database ododb, int width, int height)
        {
            FileInfo fileinfo = new FileInfo(savefilename);
            StreamWriter sw = new StreamWriter(savefilename, startindex != 0);
            if (startindex == 0)
            {
                sw.Write("img_id,");
                sw.Write("link_id,");
                sw.Write("filename,");
                sw.Write("latitude,");
                sw.Write("lontitude,");
                sw.Write("\r\n");
            }

            double totalDistance = ododb.GetDistance();
            // Samples the odometer every distance units up to, but not including, the total. A
            // distance of 0 or less never ends the loop.
            for (double d = 0.0; d < totalDistance; d += distance)
            {
                saveImagesDistanceProgress = d;
                long key = ododb.GetKey(d);

                Core.Route.Element re = (Core.Route.Element)routedb.Get(key);
                // Only steps whose route element is marked as route are exported.
                if (re == null || !re.isRoute) continue;

                Core.Devices.Camera.Element c = (Core.Devices.Camera.Element)Get(key);
                if (c == null) continue;

                // get gps
                double latitude = -1, longitude = -1, altitude = -1;
                // The -1 defaults stay in place if the GPS lookup leaves them unchanged, and they
                // then appear in the file name and CSV.
                gpsdb.GetGPSPositiion(key, out latitude, out longitude, out altitude);

                // get image
                Bitmap img = c.Get24BitExifBitmap(latitude, longitude, altitude, width, height);
                // Rotate180FlipX on its own amounts to a vertical flip. When both options are set,
                // the combined result is a 180-degree rotation.
                if (flipVertical) img.RotateFlip(RotateFlipType.Rotate180FlipX);
                if (flipHorizontal) img.RotateFlip(RotateFlipType.RotateNoneFlipX);

                // get file name
                string addition = "\\";
                addition += "" + (startindex + 1);
                addition += "_" + latitude.ToString("0.00000");
                addition += "_" + longitude.ToString("0.00000");
                addition += ".jpg";
                FileInfo newfile = new FileInfo(fileinfo.Directory + addition);
                int plus = 0;
                // Keeps the sequence number and adds _0, _1 and so on until a free name is found,
                // so existing files are never overwritten.
                while (newfile.Exists)
                {
                    addition = "\\";
                    addition += "" + (startindex + 1);
                    addition += "_" + latitude.ToString("0.00000");
                    addition += "_" + longitude.ToString("0.00000");
                    addition += "_" + plus;
                    addition += ".jpg";
                    plus++;
                    newfile = new FileInfo(fileinfo.Directory + addition);
                }
                img.Save(newfile.FullName);
                img.Dispose();

                // save log file
                sw.Write((startindex + 1) + ",");
                sw.Write(re.ID + ",");
                // The CSV stores the relative name with its leading backslash, not the full path.
                sw.Write(addition + ",");
                sw.Write(latitude.ToString("0.000000") + ",");
                sw.Write(longitude.ToString("0.000000") + ",");
                sw.Write("\r\n");
                sw.Flush();

                startindex++;
                sw.Flush();
            }
            sw.Close();
        }

        /// <summary>
        /// Returns false when there are no images, when the dialog is closed without OK, or when
        /// the distance is not positive, since frames are taken one distance apart. The first
        /// image is passed in for preview.
        /// </summary>
        public bool GetExportImagesParameter(ref double distance, ref bool  flipVertical, ref bool flipHorizontal,
                                             ref int width, ref int height)
        {
            if (this.Count <= 0)
            {
                MessageBox.Show("NO Images!");
                return false;
            }
            Bitmap image = GetBitmap(0);
            using (ExportParameter ep = new ExportParameter(image, distance, flipVertical, flipHorizontal, width, height))
            {
                try
                {
                    if (ep.ShowDialog() != DialogResult.OK || ep.Distance <= 0) return false;
                    distance = ep.Distance;
                    flipVertical = ep.FlipVertical;
                    flipHorizontal = ep.FlipHorizontal;
                    width = ep.W;
                    height = ep.H;
                    return true;
                }
                finally { }
            }
        }

        public void OpenCalibrationFile(string filename)
        {
            fileInfo = new FileInfo(filename);
            DatabaseExtraSetting2();
        }

        bool isShow = false;
        FENNEVAN.Configurations pavementconfig = null;
        BackgroundWorker backgroundWorker = null;
        /// <summary>
        /// Export variant used by ProcessedExportList. Frames are taken at every distance step with
        /// no route filter, and the method returns (key, relative file name) pairs instead of
        /// writing a CSV.
        /// </summary>
        public ArrayList SaveImages(ref int startindex,
                            double distance, bool flipVertical, bool flipHorizontal,
                            Core.Devices.GPS.Database gpsdb, Core.Devices.Odometer.Database ododb,
                            int width, int height, string directory)
        {
            ArrayList list = new ArrayList();
            
            double totalDistance = ododb.GetDistance();
            for (double d = 0.0; d < totalDistance; d += distance)
            {
                // Progress is the percentage of total distance, e.g. d=2.5 of 10 reports 25.
                if (backgroundWorker != null)
                    backgroundWorker.ReportProgress((int)((d / totalDistance) * 100));
                saveImagesDistanceProgress = d;
                long key = ododb.GetKey(d);

                Core.Devices.Camera.Element c = (Core.Devices.Camera.Element)Get(key);
                if (c == null) continue;

                // get gps
                double latitude = -1, longitude = -1, altitude = -1;
                gpsdb.GetGPSPositiion(key, out latitude, out longitude, out altitude);

                // get image
                Bitmap img = c.Get24BitExifBitmap(latitude, longitude, altitude, width, height);
                if (flipVertical) img.RotateFlip(RotateFlipType.Rotate180FlipX);
                if (flipHorizontal) img.RotateFlip(RotateFlipType.RotateNoneFlipX);

                // get file name
                string addition = "\\";
                // Zero-padded to five digits, e.g. startindex 41 gives "00042".
                addition += (startindex +1).ToString("00000");
                addition += "_" + latitude.ToString("0.00000");
                addition += "_" + longitude.ToString("0.00000");
                addition += ".jpg";
                FileInfo newfile = new FileInfo(directory + addition);
                int plus = 0;
                while (newfile.Exists)
                {
                    addition = "\\";
                    addition += (startindex + 1).ToString("00000");
                    addition += "_" + latitude.ToString("0.00000");
                    addition += "_" + longitude.ToString("0.00000");
                    addition += "_" + plus;
                    addition += ".jpg";
                    plus++;
                    newfile = new FileInfo(directory + addition);
                }
                img.Save(newfile.FullName);
                img.Dispose();
                list.Add(new Core.Data.Element(key,addition));

                startindex++;
            }
            return list;
        }

        public override ArrayList  ProcessedExportList(BackgroundWorker backgroundWorker, object[] trackParameters,
                                          object[] staticParameters, string filename, int index)
        {
            this.backgroundWorker = backgroundWorker;
            // Each export index gets its own block of 10000 numbers, e.g. index 2 starts at 20001.
            // Blocks overlap if one export produces more than 10000 images.
            int startindex = index * 10000;
            FileInfo fileinfo = new FileInfo(filename);
            // The output folder is the file path with its extension removed. Replace removes every
            // occurrence of the extension text, not only the trailing one.
            string directory = fileinfo.FullName.Replace(fileinfo.Extension, "");
            Directory.CreateDirectory(directory);
            // The argument order must match ExportParameter (distance, flipV, flipH, width,
            // height) and TrackExportParameter (odometer, GPS).
            return SaveImages(ref startindex, (double)staticParameters[0], (bool)staticParameters[1], (bool)staticParameters[2],
                       (Core.Devices.GPS.Database)trackParameters[1], (Core.Devices.Odometer.Database)trackParameters[0],
                       (int)staticParameters[3], (int)staticParameters[4],directory);
        }


        /// <summary>
        /// [Override] The parameters of export process. The sequence is defined
        /// by using this method and TrackExportParameter.
        /// </summary>
        /// <param name="text">UI text.</param>
        /// <returns>Export parameters.</returns>
        public override object[] ExportParameter(out string text)
        {
            double exportDistance = 0;
            bool flipVertical = false, flipHorizontal = false;
            // Default export size shown in the dialog; distance starts at 0 until the user sets
            // it.
            int width = 400, height = 600;
            Open();
            if (GetExportImagesParameter(ref exportDistance, ref flipVertical, ref flipHorizontal, ref width, ref height))
            {
                text = "Parameter" + "\r\n" +
                       "  Interval " + exportDistance + " km." + "\r\n" +
                       "  Image size " + width + "x" + height + " pixel" +
                       (flipVertical ? "\r\n  Flip Vertical" : "") +
                       (flipHorizontal ? "\r\n  Flip Horizonal" : "");
                return new object[5] { exportDistance, flipVertical, flipHorizontal, width, height };
            }
            else
                return base.ExportParameter(out text);
        }
        /// <summary>
        /// [Override] Gets the neccessary database for exporting.
        /// The sequence is defined by using this method and ExportParameter.
        /// </summary>
        /// <param name="track">Current track for sharing database.</param>
        /// <param name="bw">For monitoring the process. If it is an
        /// exporting process, this must be non-null value.</param>
        /// <returns></returns>
        public override object[] TrackExportParameter(AbTrack2 track, BackgroundWorker bw)
        {
            // Odometer must come first and GPS second; ProcessedExportList reads them in that
            // order.
            return new object[2] { track.SurveyDatabase.OdoDB, track.SurveyDatabase.GPSDB };
        }
        #endregion

        #region Override Method - Playback
        /// <summary>
        /// [Override] Camera database can playback.
        /// </summary>
        public override bool CanPlayback { get { return true; } }

        /// <summary>
        /// Creates the new view for playback base on the inherited class.
        /// </summary>
        /// <param name="track">Current track used for database.</param>
        /// <param name="background">Background worker for monitoring process.</param>
        /// <returns>AbPlaybackForm for displaying data.</returns>
        protected override void NewPlaybackView(AbTrack2 track, BackgroundWorker background)
        {
            playbackView = new View(Count, this);
        }

        /// <summary>
        /// Shows the specific data in the timeline of playback. The playback form
        /// and database is corresponding to the code in NewPlaybackView.
        /// </summary>
        /// <param name="playback">Playback for showing data.</param>
        /// <param name="index">Index.</param>
        /// <param name="key">time.</param>
        protected override void ShowPlaybackData(AbTrack2 track, int index, long key)
        {
            // If the caller passes only a key, the index is looked up by key; the bitmap is
            // fetched by that index.
            if (index == -1 && key != -1) index = FindIndex(key, 0);
            ((View)playbackView).ShowData(GetBitmap(index), index);
        }
        #endregion
        #region Override Method - Calibration
        /// <summary>
        /// Camera database can calibrate.
        /// </summary>
        public override bool CanCalibrate { get { return true; } }

        /// <summary>
        /// Creates the new view for calibration base on the inherited class.
        /// </summary>
        /// <param name="track">Current track used for database.</param>
        /// <param name="background">Background worker for monitoring process.</param>
        /// <returns>AbPlaybackForm for displaying data.</returns>
        protected override void NewCalibrateView(AbTrack2 track, BackgroundWorker background)
        {
            // Only pavement databases get a calibration view; for assets calibrateView is left
            // unchanged.
            if (uniqueName.Contains(PavmentWord))
            {
                calibrateView = new PavementCalibrateForm(track, PavementDatabases);
            }
        }

        /// <summary>
        /// Shows the specific data in the timeline of calibration. The calibration form
        /// and database is corresponding to the code in NewCalibrationView.
        /// </summary>
        /// <param name="playback">Calibrate for showing data.</param>
        /// <param name="index">Index.</param>
        /// <param name="key">time.</param>
        protected override void ShowCalibrateData(AbTrack2 track, int index, long key)
        {
            // Collects the frame at the same key from every pavement camera, in registry order,
            // for side-by-side calibration.
            Bitmap[] bs = new Bitmap[pavementDatabases.Count];
            for (int n = 0; n < bs.Length; n++)
            {
                bs[n] = PavementDatabases[n].GetBitmap(key);
            }
            ((PavementCalibrateForm)calibrateView).UpdateOriginal(bs);
        }
        #endregion
        #region Override - Settings
        /// <summary>
        /// [Override] Parser the configuration string to each member
        /// in this class.
        /// </summary>
        /// <param name="prop">Collection of configuration.</param>
        public override void Config(Dictionary<string, string> prop)
        {
            AddProperties(ConfigurationKeyword.CalibrateValue, prop[ConfigurationKeyword.CalibrateValue]);
        }
        #endregion
        #region Override - Virtual database setting
        public Database()
        {
            description = "This file contains camera information.";
        }
        /// <summary>
        /// [Override] Set the initial variable value. The class in the inherited
        /// class must be casting as the new class.
        /// </summary>
        /// <param name="substring">Previous file lines.</param>
        protected override void SetInitValue(string[] substring)
        {
            // Expects at least two fields: a numeric key and a path.
            initValue = new Camera.Element(Convert.ToInt64(substring[0]), substring[1]);
        }

        /// <summary>
        /// [Override] Confirm whether the line is the correct data format with the
        /// specific classs. The line will be set into the database if it is true.
        /// </summary>
        /// <param name="substring">Previous file lines.</param>
        /// <returns>True when successful.</returns>
        protected override bool SetElement(string[] substring)
        {
            try
            {
                // Line format is index, key, relative file name. Any parse or index failure
                // rejects the line rather than throwing.
                Set(Convert.ToInt32(substring[0]),
                    new Camera.Element(Convert.ToInt64(substring[1]), fileInfo.Directory.FullName + "//" + substring[2]));
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// [Override] For convert the old file format. The programmer can 
        /// specific the converting program by using this method for each
        /// inherited class.
        /// </summary>
        protected override void ConvertDatabase()
        {

        }

        /// <summary>
        /// [Override] The file information of each inherited database,
        /// the setting information can be opened by using this method. 
        /// OpenExtraSetting or CreateExtraSetting has to be used in this method.
        /// </summary>
        /// <returns>True if it is successful. If the return is False,
        /// the inherited database cannot be added into database collection.</returns>
        protected override bool DatabaseExtraSetting()
        {
            // Registers the database first. A stored calibration property is used if it parses; if
            // it is missing or invalid, the file search in DatabaseExtraSetting2 runs.
            OpenExtraSetting();
            try
            {
                calibrate = new Core.Devices.Camera.PavementCalibration.Element(GetProperties(ConfigurationKeyword.CalibrateValue));
            }
            catch 
            {
                DatabaseExtraSetting2();
            }


            return true;
        }

        protected override bool SetElement2(string filenameAndLine)
        {
            // Expected form is "name|a,key,count". Rows whose first field is "File entry count"
            // are headers and are rejected, and the .txt name is mapped to its .avi video.
            string[] s0 = filenameAndLine.Split('|');
            string[] s1 = s0[1].Split(',');
            if (s1.Length != 3) return false;
            else if (!s1[0].Equals("File entry count"))
            {
                InsertSortBackward(new Element(s0[0].Replace("txt", "avi"), Convert.ToInt64(s1[1]),Convert.ToInt32(s1[2])));
                return true;
            }
            else
                return false;
        }

        protected override void DatabaseExtraSetting2()
        {
            OpenExtraSetting();

            // Keeps any calibration already loaded; asset databases never search for calibration
            // files.
            if (calibrate != null) return;
            if (!uniqueName.Contains(PavmentWord)) return;

            string[] files = Directory.GetFiles(fileInfo.Directory.ToString());
            ArrayList filelist = new ArrayList();
            for(int i=0;i< files.Length;++i)
            {
                if (files[i].Contains(Core.Project.StaticInfo.PavmentCalibrationFilename))
                    filelist.Add(files[i]);
            }

            if (filelist.Count == 0)
                PreviousPavementSetting();
            else
            {
                bool isFind = false;
                int findIndex = 0;
                for (int j = 0; j < filelist.Count; ++j)
                {
                    string[] text = File.ReadAllLines(filelist[j].ToString());
                    
                    for (int i = 0; i < text.Length; ++i)
                    {
                        Core.Devices.Camera.PavementCalibration.Element element;
                        int count = NORRETO.String.CountChar(text[i], '=');

                        // Seven '=' signs means the line has a leading "label=" prefix that is
                        // stripped first; six means a bare calibration string. Any other line is
                        // skipped.
                        if (count == 7)
                            element = new Core.Devices.Camera.PavementCalibration.Element(text[i].Substring(text[i].IndexOf('=') + 1));
                        else if (count == 6)
                            element = new Core.Devices.Camera.PavementCalibration.Element(text[i]);
                        else
                            continue;

                        if (UniqueName.Contains(element.Name) || fileInfo.Name.Contains(element.Name))
                        {
                            calibrate = element;
                            isFind = true;
                            break;
                        }
                    }
                    // Manual calibration files take priority: the search stops at the first one
                    // that matches. An "auto" file that matches is remembered, but scanning
                    // continues. calibrate holds the last match found.
                    if (isFind && !filelist[j].ToString().ToLower().Contains("auto"))
                    {
                        findIndex = j;
                        break;
                    }
                    else if (isFind && filelist[j].ToString().ToLower().Contains("auto"))
                        findIndex = j;
                }
                if (!isFind)
                    PreviousPavementSetting();

                if (filelist.Count > 1 && isFind)
                {
                    // The multiple-files warning is logged only once per database until
                    // ClearExtraSetting resets isShow.
                    if (isShow == false)
                    {
                        isShow = true;
                        if (openlog != null)
                            openlog.AddText(" Warning: More than one pavement calibration files found. Using " +
                                NORRETO.Number.ToNumericalString(findIndex + 1) + " calibration file (" + new FileInfo(filelist[findIndex].ToString()).Name + ").");
                    }
                }
            }

            
        }

        /// <summary>
        /// Falls back to the calibration stored under this unique name and writes it to an
        /// "AutoSetting" file beside the data. That file is then picked up by later searches as an
        /// "auto" file.
        /// </summary>
        private void PreviousPavementSetting()
        {
            Core.Devices.Camera.PavementCalibration.Element element = PavementCalibration.Configuration.Get(UniqueName);
            calibrate = element;
            if (openlog != null)
            {
                openlog.AddText(" Warning: No pavement calibration found. Using previous setting. \r\n         [" + element.ToString() + "]");
                isShow = true;
            }

            if (pavementconfig == null)
                pavementconfig = new FENNEVAN.Configurations(
                    fileInfo.Directory.FullName + "\\AutoSetting " + Core.Project.StaticInfo.PavmentCalibrationFilename);


            pavementconfig.Set(element.Name, element.ToString());
        }

        /// <summary>
        /// Adding the camera database to collection.
        /// </summary>
        private void OpenExtraSetting()
        {
            // Camera databases are always read-only. A name already registered keeps its first
            // instance; later ones are not added.
            isReadOnly = true;
            uniqueName = GetUniqueName(fileInfo);
            if (uniqueName.Contains(PavmentWord) && !pavementDatabases.ContainsKey(uniqueName))
                pavementDatabases.Add(uniqueName, this);
            else if (uniqueName.Contains(AssetWord) && !assetDatabases.ContainsKey(uniqueName))
                assetDatabases.Add(uniqueName, this);
        }
        /// <summary> [Override] IsReadOnly
        /// Checking for camera database without thd data file.
        /// </summary>
        protected override bool FileNotExisted()
        {
            // Always reports the data file as present.
            return false;
        }


        /// <summary>
        /// Resets per-open state so the next open searches for calibration again. Registry
        /// membership is left unchanged.
        /// </summary>
        public override void ClearExtraSetting()
        {
            calibrate = null;
            isShow = false;
            pavementconfig = null;
        }

        /// <summary>
        /// Remove all databases in the pavement and asset collections.
        /// </summary>
        public static void ClearDatabasesList()
        {
            pavementDatabases.Clear();
            assetDatabases.Clear();
        }
        #endregion

        #region Realized Method

        #region Get Camera Image
        /// <summary> 
        /// Returned image offset from the current index.
        /// </summary>
        /// <param name="offset">The index from the current index.</param>
        /// <returns>Image bitmap.</returns>
        public Bitmap GetBitmapOffset(int offset)
        {
            return GetBitmap(Current, offset);
        }

        /// <summary> 
        /// Returned image by key.
        /// </summary>
        /// <param name="key">The key of element.</param>
        /// <returns>Image bitmap.</returns>
        public Bitmap GetBitmap(long key)
        {
            return GetBitmap((Element)Get(key));
        }

        /// <summary> 
        /// Returned image at the current index.
        /// </summary>
        /// <returns>Image bitmap.</returns>
        public Bitmap GetBitmap()
        {
            return GetBitmap(Current, 0);
        }

        /// <summary> 
        /// Returned image by index.
        /// </summary>
        /// <param name="index">The number of element.</param>
        /// <returns>Image bitmap.</returns>
        public Bitmap GetBitmap(int index)
        {
            return GetBitmap(index, 0);
        }

        /// <summary> 
        /// Returned image offset by index.
        /// </summary>
        /// <param name="index">The number of element.</param>
        /// <param name="offset">The index from the specific index.</param>
        /// <returns>Image bitmap.</returns>
        public Bitmap GetBitmap(int index, int offset)
        {
            return GetBitmap((Element)Get(index + offset));
        }

        /// <summary>
        /// A missing element returns a placeholder image instead of null, so callers always get a
        /// bitmap.
        /// </summary>
        Bitmap GetBitmap(Element e)
        {
            if (e == null)
                return Drawing.Images.DrawNull("Image not taken.");
            else
                return e.GetImage();
        }

        public Bitmap Get24BitBitmap(int index)
        {
            return Get24BitBitmap(index, 0);
        }

        public Bitmap Get24BitBitmap(int index, int offset)
        {
            return Get24BitBitmap(index, offset, this.GetFrameSize());
        }

        public Bitmap Get24BitBitmap(int index, int offset, Size size)
        {
            Element e = (Element)Get(index + offset);
            if (e == null)
                return Drawing.Images.ConvertTo24Bit(
                    Drawing.Images.DrawNull("Image not taken.", size.Width, size.Height));
            else
                return e.Get24BitBitmap(size);
        }

        /// <summary>
        /// Size is taken from element 0 only; (-1,-1) means the database is empty.
        /// </summary>
        public Size GetFrameSize() 
        {
            Element e = (Element)Get(0);
            if (e == null)
                return new Size(-1, -1);
            else
                return e.GetImage().Size;
        }

        public Size GetCroppedFrameSize() 
        {
            Element e = (Element)Get(0);
            if (e == null)
                return new Size(-1, -1);
            else
                return this.GetCroppedBitmap(0).Size;
        }

        public Bitmap GetCroppedBitmap(int index)
        {
            return GetCroppedBitmap(index, 0);
        }
        public Bitmap GetCroppedBitmap(long key)
        {
            int index = this.FindIndex(key, 0);
            return this.GetCroppedBitmap(index);
        }
        

        /// <summary>
        /// Rotates the loaded bitmap in place before cropping. Without calibration, the crop is the
        /// full frame.
        /// </summary>
        public Bitmap GetCroppedBitmap(int index, int offset)
        {
            Bitmap bitmap = GetBitmap(index, offset);

            if (calibrate != null)
            {
                bitmap.RotateFlip(calibrate.Rotate);
                return Images.Crop(bitmap, calibrate.GetCrop(bitmap.Size));
            }
            else
            {
                return Images.Crop(bitmap, Rectangles.Scale(new RectangleF(0, 0, 1, 1), bitmap.Width, bitmap.Height));
            }
        }

        /// <summary>
        /// Width is the sum of the cropped widths of calibrated, non-empty pavement cameras; height
        /// is that of the last one. For example, two 300x800 crops give 600x800.
        /// </summary>
        public static Size ConcatnatedPavementSize() 
        {
            int w = 0;
            int h = 0;
            foreach (string p in pavementDatabases.Keys)
            {
                if (pavementDatabases[p].Count > 0 )
                {
                    Core.Devices.Camera.PavementCalibration.Element e = pavementDatabases[p].Calibration;
                    if (e != null)
                    {
                        Size size = pavementDatabases[p].GetCroppedFrameSize();
                        w += size.Width;
                        h = size.Height;
                    }
                }
            }
            return new Size(w, h);
        }

        /// <summary>
        /// Same rule as above, but in calibration ROI units, and empty databases are included.
        /// </summary>
        public static SizeF ROIMergePavementSize()
        {
            float w = 0;
            float h = 0;
            foreach (string p in pavementDatabases.Keys)
            {
                Core.Devices.Camera.PavementCalibration.Element e = pavementDatabases[p].Calibration;
                if (e != null)
                {
                    e = pavementDatabases[p].Calibration;
                    if (e == null)
                        return new SizeF(0,0);

                    w += e.ROISize.Width;
                    h = e.ROISize.Height;
                }
            }
            return new SizeF(w,h);
        }

        public static Bitmap PavementMergeImage(long key)
        {
            return PavementMergeImage(key, 0);
        }
        /// <summary>
        /// Frames are merged left to right in registry order. A camera with no frame at the key
        /// contributes its placeholder image, so widths stay aligned.
        /// </summary>
        public static Bitmap PavementMergeImage(long key, int startIndex)
        {
            long currentKey;
            return PavementMergeImage(key, out currentKey, startIndex);
        }
        /// <summary>
        /// Uses the key of the first pavement camera that has a frame at this index, then merges
        /// all cameras at that key.
        /// </summary>
        public static Bitmap PavementMergeImage(int index, out long currentkey)
        {
            long key = -1;
            foreach (string p in pavementDatabases.Keys)
            {
                if (pavementDatabases[p].Get(index) != null)
                {
                    key = pavementDatabases[p].Get(index).Key;
                    return PavementMergeImage(key, out currentkey, 0);
                }
            }
            currentkey = -1;
            return null;
        }
        public static Bitmap PavementMergeImage(long key, out long currentkey, int startIndex)
        {
            currentkey = -1;
            Bitmap m = null;
            foreach (string p in pavementDatabases.Keys)
            {
                if (pavementDatabases[p].Count > 0)
                {
                    int index = pavementDatabases[p].FindIndex(key, startIndex);
                    if (m == null)
                        m = pavementDatabases[p].GetCroppedBitmap(index);
                    else
                        m = Images.ConcatenateHorizontal(m, pavementDatabases[p].GetCroppedBitmap(index));

                    // Reports the key of the first camera that actually has a frame at this index.
                    if ( currentkey == -1 && pavementDatabases[p].Get(index) != null)
                        currentkey = pavementDatabases[p].Get(index).Key;
                }
            }
            return m;
        }

        /// <summary>
        /// Returns -1 when no pavement camera has a frame for the key.
        /// </summary>
        public static long PavementMergeBeginKey(long key, int startIndex)
        {
            foreach (string p in pavementDatabases.Keys)
            {
                if (pavementDatabases[p].Count > 0 )
                {
                    int index = pavementDatabases[p].FindIndex(key, startIndex);
                    if (pavementDatabases[p].Get(index) != null)
                        return pavementDatabases[p].Get(index).Key;
                }
            }
            return -1;
        }

        /// <summary>
        /// Finds the biggest pavement calibration.
        /// </summary>
        /// <returns>Database name.</returns>
        public static string MaxCountPavementEnum()
        {
            // On a tie, the earlier name in sorted order wins; UnknowUniqueName means all pavement
            // databases are empty or none exist.
            int maxcount = 0;
            string maxuniquename = Configuration.UnknowUniqueName;
            foreach (string p in pavementDatabases.Keys)
            {
                if (pavementDatabases[p].Count > maxcount)
                {
                    maxcount = pavementDatabases[p].Count;
                    maxuniquename = p;
                }
            }

            return maxuniquename;
        }
        /// <summary>
        /// Finds the biggest pavement calibration.
        /// </summary>
        /// <returns>Database.</returns>
        public static Database MaxCountPavementDatabases()
        {
            string maxuniquename = MaxCountPavementEnum();
            if (pavementDatabases.ContainsKey(maxuniquename))
                return pavementDatabases[maxuniquename];
            else
                return null;
        }

        /// <summary>
        /// Find first pavement database.
        /// </summary>
        /// <returns></returns>
        public Database GetFirstPavement()
        {
            if (pavementDatabases.Count > 0)
                return PavementDatabases[0];
            else
                return null;
        }

        /// <summary>
        /// Find first asset database.
        /// </summary>
        /// <returns></returns>
        public Database GetFirstAsset()
        {
            if (assetDatabases.Count > 0)
                return AssetDatabases[0];
            else
                return null;
        }

        /// <summary>
        /// Find middle asset database.
        /// </summary>
        /// <returns></returns>
        public static Database GetMiddleAsset()
        {
            // Picks the middle of the sorted asset list, e.g. of 4 it picks index 2.
            if (assetDatabases.Count > 0)
                return AssetDatabases[assetDatabases.Count / 2];
            else
                return null;
        }
        #endregion
        #endregion
    }
}
