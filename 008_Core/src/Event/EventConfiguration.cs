/*
 * Keeps key=value settings from event.config in the application folder: the constructor loads the
 * whole file into a dictionary, lookups read from memory, and each SetValue writes the whole file
 * again.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Core.Event
{
    public class EventConfiguration
    {
        private Dictionary<string, string> eventConfig = new Dictionary<string, string>();

        public EventConfiguration()
        {
            OpenFile();
        }

        private void OpenFile()
        {
            // Each line is split on '=': a line without '=' or a key seen twice throws, as does a
            // missing file, from the constructor; text after a second '=' is dropped.
            using (StreamReader reader = new StreamReader(Application.StartupPath + "\\event.config"))
            {
                eventConfig.Clear();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] substring = line.Split('=');
                    eventConfig.Add(substring[0], substring[1]);
                }
            }
        }

        private void SaveFile()
        {
            using (StreamWriter writer = new StreamWriter(Application.StartupPath + "\\event.config"))
            {
                foreach (KeyValuePair<string, string> pair in eventConfig)
                {
                    writer.WriteLine(pair.Key + "=" + pair.Value);
                }
            }
        }

        public bool ContainKey(string key)
        { return eventConfig.ContainsKey(key); }

        public string GetValue(string key)
        {
            // A missing key gives an empty string, the same as a key stored with an empty value.
            if (eventConfig.ContainsKey(key)) return eventConfig[key];
            else return "";
        }

        public void SetValue(string key, string value)
        {
            if (eventConfig.ContainsKey(key))
                eventConfig[key] = value;
            else
                eventConfig.Add(key, value);
            SaveFile();
        }
    }
}
