/*
 * Keeps the user name under the "Name" key of POP.config in the application data folder, through
 * one static property.
 */
namespace POP
{
    public class Configuration
    {
        static FENNEVAN.Configurations config = new FENNEVAN.Configurations(Core.Configuration.AppDataFolder + "POP.config");
        public static string User
        {
            set
            {
                config.Set("Name", value);
            }
            get
            {
                return config.Get("Name");
            }
        }
    }
}
