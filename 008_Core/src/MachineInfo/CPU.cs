/*
 * Reads processor information through the WMI Win32_Processor class. The instance collection is
 * fetched on first use and cached in a static field that every method shares. Later calls reuse
 * that first result. Each getter sizes its array by the cached count and fills one entry per
 * instance, in enumeration order.
 */
using System;
using System.Management;

namespace MachineInfo
{
    /// <summary>
    /// CPU object.
    /// </summary>
    public class CPU
    {
        /// <summary>
        /// Stays null until any public method first runs; nothing in this class refreshes it
        /// afterwards.
        /// </summary>
        static ManagementObjectCollection moc = null;
        private static void GetCPU()
        {
            ManagementClass mc = new ManagementClass("Win32_Processor");
            moc = mc.GetInstances();
        }

        /// <summary>
        /// The number of CPU.
        /// </summary>
        /// <returns>Number.</returns>
        public static int CPUCount()
        {
            if (moc == null)
                GetCPU();
            return moc.Count;
        }

        /// <summary>
        /// Get the IDs of CPU.
        /// </summary>
        /// <returns>String array.</returns>
        public static String[] GetCPUId()
        {
            if (moc == null)
                GetCPU();
            
            // CPUCount returns the size of the same cached collection, so the loop below fills the
            // array exactly.
            String[] cpus = new String[CPUCount()];
            int index = 0;

            foreach (ManagementObject mo in moc)
            {
                cpus[index] = mo.Properties["ProcessorId"].Value.ToString();
                index++;
            }

            return cpus;
        }

        /// <summary>
        /// Get the names of CPU.
        /// </summary>
        /// <returns>String array.</returns>
        public static String[] GetCPUName()
        {
            if (moc == null)
                GetCPU();

            String[] cpus = new String[CPUCount()];
            int index = 0;

            foreach (ManagementObject mo in moc)
            {
                cpus[index] = mo.Properties["Name"].Value.ToString();
                index++;
            }

            return cpus;
        }

        /// <summary>
        /// Get the device ids of CPU.
        /// </summary>
        /// <returns>String array.</returns>
        public static String[] GetCPUDeviceID()
        {
            if (moc == null)
                GetCPU();

            String[] cpus = new String[CPUCount()];
            int index = 0;

            foreach (ManagementObject mo in moc)
            {
                cpus[index] = mo.Properties["DeviceID"].Value.ToString();
                index++;
            }

            return cpus;
        }
    }
}
