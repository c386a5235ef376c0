/*
 * Keeps the distress types in a configuration store backed by RatingType.txt in the application
 * data folder, one entry per type name holding that type's string form. Every accessor parses a
 * fresh Core.Distress.Type from the stored string, so lookups such as Color or IsVisible each cost
 * a parse. Adding a type sets NeedConfig, which stays set until something assigns it false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FENNEVAN;
namespace Core.Distress
{
    public class Configuration
    {
        private static Configurations config = new Configurations(Core.Configuration.AppDataFolder + "RatingType.txt");
        private static bool needConfig = false;
        /// <summary>
        /// Replaces the store with a new one loaded from the same file.
        /// </summary>
        public static void Read()
        {
            config = new Configurations(Core.Configuration.AppDataFolder + "RatingType.txt");
        }
        public static int VisibleDistressCount()
        {
            int i = 0;
            foreach (string key in config.Keys)
                if (IsVisible(key))
                    i++;
            return i;
        }
        public static int Count
        {
            get
            {
                return config.Keys.Count;
            }
        }
        public static bool NeedConfig
        {
            get
            {
                return needConfig;
            }
            set
            {
                needConfig = value;
            }
        }
        /// <summary>
        /// Only an unknown name is added, as a Type built from the name alone.
        /// </summary>
        public static void Add(string name)
        {
            if (!config.ContainKey(name))
            {
                Add(new Core.Distress.Type(name));
                NeedConfig = true;
            }
        }
        /// <summary>
        /// When the name already exists with different content, the stored colour and short key are
        /// kept, the new unit and export unit are taken, and visibility is forced on; the result
        /// then overwrites the entry. The short key is concatenated with an empty string because
        /// this constructor takes it as text.
        /// </summary>
        public static void Add(Core.Distress.Type name)
        {
            if (config.ContainKey(name.Name) &&
                !name.Equals(config.Get(name.Name)))
            {
                name = new Core.Distress.Type(name.Name,
                                              name.Unit,
                                              name.ExportUnit,
                                              Color(name.Name),
                                              ShortKey(name.Name) + "",
                                              true);
            }
            needConfig = true;
            config.Set(name.Name, name.ToString());
        }
        public static void Delete(string name)
        {
            config.Delete(name);
        }
        public static void Set(Core.Distress.Type name)
        {
            config.Set(name.Name, name.ToString());
        }
        public static Core.Distress.Type Get(string name)
        {
            return new Core.Distress.Type(config.Get(name));
        }
        /// <summary>
        /// Scans names in the store's key order and returns the first type bound to the key, or
        /// null when none is.
        /// </summary>
        public static Core.Distress.Type Get(Keys key)
        {
            foreach (string type in config.Keys)
                if (ShortKey(type) == key)
                    return Get(type);
            return null;
        }
        public static Color Color(string name)
        {
            return Get(name).Color;
        }
        public static Keys ShortKey(string name)
        {
            return Get(name).ShortKey;
        }
        public static bool IsVisible(string name)
        {
            return Get(name).IsVisible;
        }
        public static string Unit(string name)
        {
            return Get(name).Unit;
        }
        public static string ExportUnit(string name)
        {
            return Get(name).ExportUnit;
        }
        public static bool Contain(string name)
        {
            return config.ContainKey(name);
        }
        public static string[] Keys()
        {
            return config.KeysList;
        }
        public static void ShowConfigForm()
        {
            ShowConfigForm(new Point(-2, -2), true);
        }
        /// <summary>
        /// A location of (-2, -2) centres the form on screen; any other point places the form
        /// there. The dialog's result does not change what happens afterwards.
        /// </summary>
        public static void ShowConfigForm(Point location, bool isExport)
        {
            using (TypeConfigurationForm p = new TypeConfigurationForm(isExport))
            {
                if (location.X == -2 && location.Y == -2)
                    p.StartPosition = FormStartPosition.CenterScreen;
                else
                {
                    p.StartPosition = FormStartPosition.Manual;
                    p.Location = location;
                }
                if (p.ShowDialog() == DialogResult.OK)
                    return;
            }
        }
        public static void Export()
        {
            config.Export();
        }
        public static bool Import()
        {
            return config.Import();
        }
    }
}
