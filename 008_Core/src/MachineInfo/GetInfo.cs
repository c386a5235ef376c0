/*
 * Reads hardware identifiers through WMI: a logical disk's volume serial number, the MAC of the
 * first network adapter with IP enabled and the processor ID of the first CPU. Each call runs a
 * new query and returns the value as a string.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace MachineInfo
{
    public class GetInfo
    {
        //硬體資料

        public string GetVolumeSerial(string strDriveLetter)
        {
            // Null or empty selects drive C; the letter goes into the WMI path followed by a
            // colon, e.g. "D" queries deviceid "D:".
            if (strDriveLetter == "" || strDriveLetter == null) strDriveLetter = "C";

            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
            // Get throws ManagementException when no such disk exists, and a disk without a serial
            // number makes ToString throw.
            disk.Get();
            return disk["VolumeSerialNumber"].ToString();
        }

        public string GetMACAddress()
        {
            //建立ManagementClass物件
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            //由MAnagementClass的靜態方法 -> GetInstances 取得網路介面卡集合，這時 Win32_NewworkAdapterConfiguration mo_physical = mc.GetInstance() 所產生的 
            //類似二次元的陣列集合, 每一筆代表一個網路介面
            //例如你電腦中有3張有線網路卡, 2張無線網路卡, 1張撥接卡, 那總共就有6張虛擬網路卡, 類別也會有 6 筆資料, IP有啟用時可以取得MAC. 
            //每一筆資料存放不同網路卡的相關信息, 包括網卡說明, MAC, IP Address...
            ManagementObjectCollection moc = mc.GetInstances();
            string MacAddress = string.Empty;
            foreach (ManagementObject mo in moc)
            {
                // Only the first IP-enabled adapter counts, but every object is still disposed as
                // the loop runs.
                if (MacAddress == string.Empty)
                {
                    if ((bool)mo["IPEnabled"] == true)
                        MacAddress = mo["MacAddress"].ToString();

                }
                mo.Dispose();

            }
            // Colons are removed so that only hex digits remain; with no IP-enabled adapter the
            // result is empty.
            MacAddress = MacAddress.Replace(":", "");
            return MacAddress;
        }
        /// <summary>
        /// Return Processor ID
        /// </summary>
        /// <returns></returns>		
        public string GetCPUId()
        {
            string cpuInfo = string.Empty;
            string temp = string.Empty;
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if (cpuInfo == string.Empty)
                {
                    //only return cpuInfo from first CPU
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                }
            }
            // Empty when WMI lists no processor.
            return cpuInfo;
        }
    }
}
