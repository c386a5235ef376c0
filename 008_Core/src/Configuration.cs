/*
 * Central static settings store for the core library, backed by CORE.config in the per-user
 * application data folder. Several getters write a default back when the stored value is empty, so
 * reading can change the store. Keyword and distress lists are parsed from comma-separated
 * settings and cached on first use. The naming methods classify a file by its extension and name
 * fragments, and GetDatabase combines them with each database type's own test to pick and name the
 * matching database object.
 */
using System;
using System.Collections;
using FENNEVAN;
using System.Windows.Forms;
using Core.Event;
using Core.Data;

namespace Core
{
    public class Configuration
    {
        #region Getting Specific Configuration
        public static string AppDataFolder
        {
            get
            {
                // The trailing backslash lets callers append a bare file name, as with CORE.config
                // below; the folder is created on any access where it is missing.
                string appdata = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\DraleTro\";
                if (!System.IO.Directory.Exists(appdata)) System.IO.Directory.CreateDirectory(appdata);
                return appdata;
            }
        }

        /// <summary>
        /// Initialised once when the class is first used; every getter and setter in this class
        /// reads and writes this one store.
        /// </summary>
        static Configurations config = new Configurations(AppDataFolder + "CORE.config", "", '$', true);

        /// <summary>
        /// When the stored value is empty the default ANY is written first, so the first read
        /// persists it; MinorDrive works the same way.
        /// </summary>
        public static string MajorDrive { get { if (config.Get("MajorDrive") == "") { config.Set("MajorDrive", "ANY"); } return config.Get("MajorDrive"); } }
        public static string MinorDrive { get { if (config.Get("MinorDrive") == "") { config.Set("MinorDrive", "ANY"); } return config.Get("MinorDrive"); } }
        public static string Serial { get { return config.Get("Serial"); } set { config.Set("Serial", value); } }

        #region paved config
        public static void ShowConfigForm()
        {
            // These reads are kept only for their side effect: any empty setting gets its default
            // (ANY or NULL) written before the form shows it, and the three loads rebuild the
            // cached lists from the stored text.
            string test = Asset;
            test = Pavement;
            string[] test2 = AssetList;
            test2 = PavementList;
            test = MajorDrive;
            test = MinorDrive;
            LoadMilestoneKeywords();
            LoadDistressEvent();
            LoadUnrouteKeyWords(); 
            config.ShowForm();
        }
        /// <summary>
        /// Null until first read through UnrouteKeyWords or a ShowConfigForm call; afterwards only
        /// ShowConfigForm rebuilds it.
        /// </summary>
        static ArrayList unrouteKeywords;
        public static ArrayList UnrouteKeyWords
        {
            get
            {
                if (unrouteKeywords == null) LoadUnrouteKeyWords(); 
                return unrouteKeywords;
            }
        }
 
        /// <summary>
        /// Blank entries, e.g. of an empty setting, are skipped.
        /// </summary>
        private static void LoadUnrouteKeyWords()
        {
            unrouteKeywords = new ArrayList();
            string a = config.Get("UnrouteKeywords");

            // Entries are not trimmed, so "KM, MILE" gives "KM" and " MILE" with its leading
            // space.
            string[] list =a.Split(',');
            foreach (string s in list) if (s != "") unrouteKeywords.Add(s);
        }

        static ArrayList distressEvent;
        public static ArrayList DistressEvent
        {
            get
            {
                if (distressEvent == null) LoadDistressEvent();
                return distressEvent;
            }
        }

        private static void LoadDistressEvent()
        {
            // Any exception from reading, splitting or building an EventDistressType leaves the
            // list empty, dropping entries already added.
            try
            {
                distressEvent = new ArrayList();
                string a = config.Get("DistressEvent");
                string[] sp=a.Split(',');
                foreach (string s in sp)
                    if(s!="") distressEvent.Add(new EventDistressType(s));
            }
            catch
            {
                distressEvent = new ArrayList();
            }
        }

        static ArrayList milestoneKeywords;
        public static ArrayList MilestoneKeywords
        {
            get
            {
                if (milestoneKeywords == null) LoadMilestoneKeywords();
                return milestoneKeywords;
            }
        }
 
        private static void LoadMilestoneKeywords()
        {
            milestoneKeywords = new ArrayList();
            string b = config.Get("MilestoneKeywords");

            string[] list = b.Split(',');
            foreach (string s in list) if (s != "") milestoneKeywords.Add(s);
        }
        public static string Asset { get { if (config.Get("Asset") == "") config.Set("Asset", "NULL"); return config.Get("Asset"); } }
        public static string Pavement { get { if (config.Get("Pavement") == "") config.Set("Pavement", "NULL"); return config.Get("Pavement"); } }
        /// <summary>
        /// Unlike the keyword lists, the text goes through NORRETO.String.RemoveSpaceAround before
        /// the split and empty entries are not removed; the default gives the one-entry list
        /// {"NULL"}.
        /// </summary>
        public static string[] AssetList { get { if (config.Get("AssetList") == "") config.Set("AssetList", "NULL"); return NORRETO.String.RemoveSpaceAround(config.Get("AssetList"), ',').Split(','); } }
        public static string[] PavementList { get { if (config.Get("PavementList") == "") config.Set("PavementList", "NULL"); return NORRETO.String.RemoveSpaceAround(config.Get("PavementList"), ',').Split(','); } }
        #endregion
        #endregion

        #region Unique Name
        public static string UnknowUniqueName { get { return "unknown"; } }
        /// <summary>
        /// Camera files get a pavement name if one matches, else the asset name, which may be
        /// unknown; Distress gives an empty string, NULL gives unknown, IRI a fixed name, and any
        /// other type its enum name.
        /// </summary>
        public static string UniqueName(Core.Enum.DatabaseType dbType, System.IO.FileInfo file)
        {
            switch (dbType)
            {
                case Core.Enum.DatabaseType.Camera:
                    if (isPavement(file)) return PavementUniqueName(file);
                    else return AssetUniqueName(file); 
                case Core.Enum.DatabaseType.Distress:
                    return "";
                case Core.Enum.DatabaseType.NULL:
                    return UnknowUniqueName;
                case Core.Enum.DatabaseType.IRI:
                    return "BumpIntegrator";
            }
            return dbType.ToString();
        }
        public static string CameraUniqueName(System.IO.FileInfo file)
        {
            // Pavement naming is tried first, so a file that fits both schemes is named as a
            // pavement camera.
            string uniquename = PavementUniqueName(file);
            if (uniquename != UnknowUniqueName) return uniquename;
            else
            {
                uniquename = AssetUniqueName(file);
                return uniquename; 
            }
        }

        public static bool isCameara(System.IO.FileInfo file)
        {
            return CameraUniqueName(file) != UnknowUniqueName;
        }

        public static bool isPavement(System.IO.FileInfo file)
        {
            return PavementUniqueName(file) != UnknowUniqueName;
        }

        public static string PavementUniqueName(System.IO.FileInfo file)
        {
            // The extension test is a case-insensitive substring test, but the name test against
            // the Pavement marker is case-sensitive.
            if (file.Extension.ToLower().Contains("txt") && file.Name.Contains(Configuration.Pavement))
            {
                string[] pavementNames = PavementList;
                // The first list entry found in the name wins and its position is reported
                // 1-based: with PavementList {Left, Right}, a matching file named Pave_Right.txt
                // gives PavementCamera2. An empty entry would match every name.
                for (int i = 0; i < pavementNames.Length; i++)
                    if (file.Name.Contains(pavementNames[i])) return "PavementCamera" + (i + 1);
            }
            return UnknowUniqueName;
        }

        public static bool isAsset(System.IO.FileInfo file)
        {
            return AssetUniqueName(file) != UnknowUniqueName;
        }

        public static string AssetUniqueName(System.IO.FileInfo file)
        {
            if (file.Extension.ToLower().Contains("txt") && file.Name.Contains(Configuration.Asset))
            {
                string[] assetNames = AssetList;
                for (int i = 0; i < assetNames.Length; i++)
                    if (file.Name.Contains(assetNames[i])) return "AssetCamera" + (i + 1);
            }
            return UnknowUniqueName;
        }

        public static bool isFileContainDeviceDatabase(System.IO.FileInfo file, Core.Enum.DatabaseType device)
        {
            // Both the enum name and the database's Extension only need to occur somewhere in the
            // file name, compared case-sensitively.
            return Core.Enum.Convert.ToDatabase(device) != null && file.Name.Contains(device.ToString()) && file.Name.Contains(Core.Enum.Convert.ToDatabase(device).Extension);
        }
        #endregion

        #region Get Database
        /// <summary>
        /// Types are tried in enum order, and the first that claims the file (IsDatabase) wins.
        /// Camera naming is the fallback, and null means nothing matched.
        /// </summary>
        public static Core.Data.AbDatabase GetDatabase(System.IO.FileInfo file)
        {
            foreach (Core.Enum.DatabaseType t in System.Enum.GetValues(typeof(Core.Enum.DatabaseType)))
            {
                Core.Data.AbDatabase d = Core.Enum.Convert.ToDatabase(t); 
                if (d != null)
                {
                    if (!d.IsDatabase(file)) continue;
                    // The name follows the UniqueName rules, so a Camera match is named by its
                    // pavement or asset list position.
                    d.UniqueName = UniqueName(d.DatabaseType, file);
                    return d;
                }
            }

            // Reached only when no database type accepted the file; a txt file that fits the
            // pavement or asset naming is still returned as a Camera database.
            if (isCameara(file))
            {
                Core.Data.AbDatabase d = Core.Enum.Convert.ToDatabase(Core.Enum.DatabaseType.Camera);
                d.UniqueName = CameraUniqueName(file);
                return d;
            }

            return null;
        }
        #endregion
    }
}
