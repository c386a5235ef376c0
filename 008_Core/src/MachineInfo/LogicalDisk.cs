/*
 * Reads drive letters and volume serial numbers through WMI's Win32_LogicalDisk class. GetDisk
 * fills a static list with the fixed disks the first time either parameterless query needs it.
 * Later calls reuse that list, so drives added afterwards are not seen. The single-drive
 * GetVolumeSerial queries WMI directly and does not use the list.
 */
using System.Collections;
using System.Management;

namespace MachineInfo {
    public class LogicalDisk {
        private static ArrayList disk = null;

        private static void GetDisk() {
            ManagementClass mc = new ManagementClass("Win32_LogicalDisk");
            ManagementObjectCollection moc = mc.GetInstances();
            disk = new ArrayList();
            foreach (ManagementObject mo in moc)
                if (mo.Properties["DriveType"].Value.ToString() == "3") disk.Add(mo);
        }

        /// <summary>
        /// 返回计算机所有固定磁盘
        /// </summary>
        /// <returns>char[]</returns>
        public static char[] GetLogicalDrive() {
            if (disk == null) GetDisk();
            int i = 0;
            char[] allDisk = new char[disk.Count];
            foreach (ManagementObject mo in disk) {
                // A Caption such as "D:" gives the letter 'D'.
                allDisk[i] = mo.Properties["Caption"].Value.ToString()[0];
                i++;
            }
            return allDisk;
        }

        /// <summary>
        /// 返回磁盘序列号
        /// </summary>
        /// <param name="strDriveLetter">硬盘盘符</param>
        /// <returns>磁盘序列号</returns>
        public static string GetVolumeSerial(string strDriveLetter) {
            // A null or empty argument falls back to drive C.
            if (strDriveLetter == "" || strDriveLetter == null) strDriveLetter = "C";
            // The argument must be a bare letter, because ":" is appended; "D" builds the path
            // win32_logicaldisk.deviceid="D:".
            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
            disk.Get();
            return (disk["VolumeSerialNumber"].ToString());
        }

        /// <summary>
        /// 返回所有固定磁盘序列号
        /// </summary>
        /// <returns>磁盘序列号[]</returns>
        public static string[] GetVolumeSerial() {
            if (disk == null) GetDisk();
            int i = 0;
            string[] allVolumeSerial = new string[disk.Count];
            foreach (ManagementObject mo in disk) {
                allVolumeSerial[i] = mo.Properties["VolumeSerialNumber"].Value.ToString();
                i++;
            }
            return allVolumeSerial;
        }
    }
}
