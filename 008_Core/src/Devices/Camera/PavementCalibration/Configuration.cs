/*
 * Keeps pavement calibration Elements in PavementCalibration.txt in the application data folder,
 * keyed by element name with each element's ToString text as value. Get rebuilds an Element from
 * that text, or returns a new one carrying only the name when the stored value is empty.
 */
using FENNEVAN;

namespace Core.Devices.Camera.PavementCalibration
{
    public class Configuration
    {
        static Configurations config = new Configurations(Core.Configuration.AppDataFolder + @"PavementCalibration.txt");

        public static void Add(Element calibrate)
        {
            config.Set(calibrate.Name, calibrate.ToString());
        }

        public static bool Contain(string name)
        {
            return config.ContainKey(name);
        }

        public static Element Get(string name)
        {
            string read = config.Get(name);
            if (read == "")
            {
                Element element = new Element();
                element.Name = name;
                return element;
            }
            return new Element(read);
        }

        public static string Filename { get { return config.Filename; } }
    }
}
