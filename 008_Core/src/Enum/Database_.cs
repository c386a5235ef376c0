/*
 * Holds the fixed key strings used in configuration files and converts enum values. A status name
 * becomes a ProjectStatusEnum, and a DatabaseType becomes a new database object of the matching
 * device or data kind.
 */
using System;
using Core.Data;
using Core.Project;
using Core.Route;
using Core.Distress;
using Core.LongitudinalProfile;
using Core.Devices.Gyroscope;
using Core.Devices.IRI;
using Core.Devices.Odometer;
using Core.Devices.Superelevation;
using Core.Devices.Camera;
using Core.Devices.GPS;
using Core.Event;
namespace Core.Enum
{
    /// <summary>
    /// Configuration keywords
    /// </summary>
    public static class ConfigurationKeyword
    {
        /// <summary>
        /// Keys are returned exactly as written; LookupTable is mixed case while the rest are upper
        /// case, so any case-sensitive lookup must match that spelling.
        /// </summary>
        public static string LookupTable { get { return "LookupTable"; } }
        public static string LastCalibration { get { return "LASTCALIBRATION"; } }
        public static string TrigPort { get { return "TRIGPORT"; } }
        public static string OdoDPR { get { return "DPR"; } }
        public static string OdoPPR { get { return "PPR"; } }
        public static string PavementCalibration { get { return "CALIBRATION"; } }
        public static string CalibrateValue { get { return "CALIBRATEVALUE"; } }

        public static string CameraImageSize { get { return "IMAGESIZE"; } }
        public static string CameraXMlFile { get { return "XMLFILE"; } }
        public static string CameraMAXAddress { get { return "MAXADDRESS"; } }
        public static string CameraIPAddress { get { return "IPADDRESS"; } }
    }
    /// <summary>
    /// Enum Convert
    /// </summary>
    public class Convert
    {
        /// <summary>
        /// Convert string to Project enumarate enum 
        /// </summary>
        /// <param name="e">Project Enumeration</param>
        /// <returns>Enumeration</returns>
        public static ProjectStatusEnum ToStatusEnum(string e)
        {
            // Each enum name is compared with e exactly and case-sensitively. Unknown or
            // differently cased text gives NULL, and a null e throws on the Equals call.
            foreach (ProjectStatusEnum type in System.Enum.GetValues(typeof(ProjectStatusEnum)))
            {
                if (e.Equals(type.ToString())) return type;
            }
            return ProjectStatusEnum.NULL;
        }


        /// <summary>
        /// Each call returns a fresh instance. NULL, Project and Synchronize map to null, so
        /// callers must handle null; Info.GetDevicetFilename2 falls back to ".txt" in that case.
        /// </summary>
        public static AbDatabase ToDatabase(DatabaseType type)
        {
            switch (type)
            {
                case DatabaseType.NULL: return null;
                case DatabaseType.Camera: return new Devices.Camera.Database();
                case DatabaseType.GPS: return new Devices.GPS.Database();
                case DatabaseType.Gyroscope: return new Devices.Gyroscope.Database();
                case DatabaseType.IRI: return new Devices.IRI.Database();
                case DatabaseType.Odometer: return new Devices.Odometer.Database();
                case DatabaseType.Superelevation: return new Devices.Superelevation.Database();
                case DatabaseType.Distress: return new Distress.Database();
                case DatabaseType.Event: return new Event.Database();
                case DatabaseType.LongitudinalProfile: return new LongitudinalProfile.Database();
                case DatabaseType.Project: return null;
                case DatabaseType.Reference: return new Route.Database();
                // Error maps to the project's ErrorLog rather than a device Database class.
                case DatabaseType.Error: return new Project.ErrorLog();
                case DatabaseType.Synchronize: return null;
            }
            // Any DatabaseType value not listed above ends here and throws.
            throw new NotImplementedException();
        }
    }
}
