/*
 * Locates a folder's project file, preferring a .rosy file over a .ref file.
 */
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace Core.Project
{
    public class StaticInfo
    {
        public static string PavmentCalibrationFilename
        {
            get { return "PavementCalibration.txt"; }
        }

        /// <summary>
        /// rosy is new version of reference
        /// </summary>
        public static string ProjectFile(string directory)
        {
            // *.ref is searched only when no *.rosy file exists. With several matches a warning is
            // shown and the first returned is used; with none, an empty string is returned.
            string[] files = Directory.GetFiles(directory, "*.rosy");
            if (files.Length == 0)
                files = Directory.GetFiles(directory, "*.ref");


            if (files.Length > 1)
                MessageBox.Show(directory + "\r\nMore than one reference file found!");
            if (files.Length > 0)
                return files[0];
            return "";
        }
        /// <summary>
        /// rosy is new version of reference
        /// </summary>
        public static FileInfo FindProjectFile(string path)
        {
            // Any .rosy file replaces a .ref choice, the first .ref seen is kept, and the last
            // .rosy enumerated wins. Null means none was found; the extension test is
            // case-sensitive.
            FileInfo proj = null;
            DirectoryInfo di = new DirectoryInfo(path);
            foreach (FileInfo file in di.GetFiles())
            {
                if (file.Extension == ".ref" && proj == null)
                    proj = file;
                else if (file.Extension == ".rosy")
                    proj = file;
            }
            return proj;
        }
    }
}
