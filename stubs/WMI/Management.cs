// Stand-in for WMI (System.Management), whose Mono assembly throws NotImplementedException. It
// holds only what MachineInfo calls, and answers the three classes it asks for from this machine:
// Win32_Processor from /proc/cpuinfo, Win32_LogicalDisk from /proc/self/mountinfo (the volume
// serial is the file system's device number) and Win32_NetworkAdapterConfiguration from the
// network interfaces.
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class PropertyData
    {
        internal PropertyData(object value) { Value = value; }
        public object Value { get; private set; }
    }

    public class PropertyDataCollection
    {
        private Dictionary<string, object> values;
        internal PropertyDataCollection(Dictionary<string, object> values) { this.values = values; }
        public PropertyData this[string name] { get { return new PropertyData(values[name]); } }
    }

    public class ManagementObject
    {
        private string path;
        private Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(Dictionary<string, object> values) { this.values = values; }

        /// <summary>
        /// Only win32_logicaldisk.deviceid="X:" paths are known.
        /// </summary>
        public ManagementObject(string path) { this.path = path; }

        public void Get()
        {
            string deviceId = path.Substring(path.IndexOf('"') + 1).TrimEnd('"');
            foreach (ManagementObject disk in ManagementClass.LogicalDisks(deviceId.TrimEnd(':')))
                values = disk.values;
        }

        public object this[string name] { get { return values[name]; } }

        public PropertyDataCollection Properties { get { return new PropertyDataCollection(values); } }

        /// <summary>
        /// Nothing is held open.
        /// </summary>
        public void Dispose() { }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private List<ManagementObject> objects;
        internal ManagementObjectCollection(List<ManagementObject> objects) { this.objects = objects; }
        public int Count { get { return objects.Count; } }
        public IEnumerator GetEnumerator() { return objects.GetEnumerator(); }
    }

    public class ManagementClass
    {
        private string name;
        public ManagementClass(string name) { this.name = name; }

        public ManagementObjectCollection GetInstances()
        {
            switch (name.ToLower())
            {
                case "win32_processor": return new ManagementObjectCollection(Processors());
                case "win32_logicaldisk": return new ManagementObjectCollection(LogicalDisks(null));
                case "win32_networkadapterconfiguration": return new ManagementObjectCollection(NetworkAdapters());
                default: return new ManagementObjectCollection(new List<ManagementObject>());
            }
        }

        /// <summary>
        /// One object per physical processor: its ID is built from the vendor, family, model and
        /// stepping that /proc/cpuinfo reports.
        /// </summary>
        private static List<ManagementObject> Processors()
        {
            SortedDictionary<string, Dictionary<string, string>> cpus = new SortedDictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines("/proc/cpuinfo").Concat(new string[] { "" }))
            {
                int colon = line.IndexOf(':');
                if (colon >= 0) { fields[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim(); continue; }
                if (fields.Count == 0) continue;
                string id = fields.ContainsKey("physical id") ? fields["physical id"] : "0";
                if (!cpus.ContainsKey(id)) cpus[id] = fields;
                fields = new Dictionary<string, string>();
            }
            List<ManagementObject> list = new List<ManagementObject>();
            foreach (KeyValuePair<string, Dictionary<string, string>> cpu in cpus)
            {
                Func<string, string> get = key => cpu.Value.ContainsKey(key) ? cpu.Value[key] : "";
                int family, model, stepping;
                int.TryParse(get("cpu family"), out family);
                int.TryParse(get("model"), out model);
                int.TryParse(get("stepping"), out stepping);
                Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                values["ProcessorId"] = string.Format("{0:X8}{1:X2}{2:X2}{3:X2}", get("vendor_id").GetHashCode(), family, model, stepping);
                values["Name"] = get("model name");
                values["DeviceID"] = "CPU" + cpu.Key;
                list.Add(new ManagementObject(values));
            }
            return list;
        }

        /// <summary>
        /// Mounted block devices; deviceId, when given, picks the mount that holds that path.
        /// </summary>
        internal static List<ManagementObject> LogicalDisks(string deviceId)
        {
            List<ManagementObject> list = new List<ManagementObject>();
            string best = null;
            foreach (string line in File.ReadAllLines("/proc/self/mountinfo"))
            {
                string[] parts = line.Split(' ');
                string device = parts[2], mount = parts[4];
                if (deviceId != null && !(deviceId.StartsWith(mount) && (best == null || mount.Length > best.Length)))
                    continue;
                string[] numbers = device.Split(':');
                Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                values["DeviceID"] = mount;
                values["Caption"] = mount;
                values["DriveType"] = numbers[0] == "0" ? 4 : 3;
                values["VolumeSerialNumber"] = (int.Parse(numbers[0]) << 20 | int.Parse(numbers[1])).ToString("X8");
                if (deviceId != null) { best = mount; list.Clear(); }
                list.Add(new ManagementObject(values));
            }
            return list;
        }

        private static List<ManagementObject> NetworkAdapters()
        {
            List<ManagementObject> list = new List<ManagementObject>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                string mac = BitConverter.ToString(adapter.GetPhysicalAddress().GetAddressBytes()).Replace('-', ':');
                Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                values["IPEnabled"] = adapter.OperationalStatus == OperationalStatus.Up && mac != "";
                values["MacAddress"] = mac;
                list.Add(new ManagementObject(values));
            }
            return list;
        }
    }
}
