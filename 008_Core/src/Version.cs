/*
 * Reads named values from Version.txt in the application's startup folder, through one static
 * Configurations object created on first use of the class. Each fixed property and Get look up a
 * key in it, and Contain checks whether a key exists.
 */
using FENNEVAN;
using System.Windows.Forms;

namespace Core {
    public class Version {
        /// <summary>
        /// The path is built with a backslash, so it assumes Windows path rules.
        /// </summary>
        static Configurations config = new Configurations(Application.StartupPath + "\\Version.txt");

        public static string POP { get { return config.Get("POP"); } }
        public static string Rating { get { return config.Get("Rating"); } }
        public static string ROSY { get { return config.Get("ROSY"); } }
        public static string Faulting { get { return config.Get("Faulting"); } }
        public static string Core { get { return config.Get("Core"); } }

        public static bool Contain(string name) {
            return config.ContainKey(name);
        }
        public static string Get(string name) {
            return config.Get(name);
        }
    }
}
