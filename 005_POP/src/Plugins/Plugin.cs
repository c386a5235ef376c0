using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Host.Types
{
    /// <summary>
    /// What a plugin DLL implements: the Tools tab shows its Name and Icon, hands it the open
    /// track and Main, and shows its MainInterface.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }
        System.Drawing.Image Icon { get; }
        Core.Project.AbTrack2 Track { set; }
        System.Windows.Forms.Form MainInterface { get; }
        System.Windows.Forms.Form Parent { set; }
        bool isShown { get; }
    }

    public class AvailablePlugin
    {
        public string AssemblyPath;
        public IPlugin Instance;
    }

    public class AvailablePlugins : List<AvailablePlugin>
    {
        /// <summary>
        /// The plugin of that name, or null.
        /// </summary>
        public AvailablePlugin Find(string name)
        {
            return base.Find(plugin => plugin.Instance.Name == name);
        }
    }
}

namespace Plugins
{
    public class Plugin
    {
        private static Host.Types.AvailablePlugins availablePlugins = new Host.Types.AvailablePlugins();

        public static Host.Types.AvailablePlugins AvailablePlugins { get { return availablePlugins; } }

        /// <summary>
        /// Loads every DLL in the folder and creates each public, non-abstract type in it that
        /// implements IPlugin. A file that is not a .NET assembly is passed over.
        /// </summary>
        public static void FindPlugins(string path)
        {
            availablePlugins.Clear();
            foreach (string file in Directory.GetFiles(path, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetExportedTypes();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Type type in types)
                {
                    if (type.IsAbstract || !typeof(Host.Types.IPlugin).IsAssignableFrom(type)) continue;
                    Host.Types.AvailablePlugin plugin = new Host.Types.AvailablePlugin();
                    plugin.AssemblyPath = file;
                    plugin.Instance = (Host.Types.IPlugin)Activator.CreateInstance(type);
                    availablePlugins.Add(plugin);
                }
            }
        }
    }
}
