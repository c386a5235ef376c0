/*
 * Builds and checks activation keys tied to this machine. HardwareInfo hashes a string built from
 * the startup drive's volume serial and the CPU ids into 20 SHA-1 bytes. GetInstallationKey
 * reverses those bytes and encrypts them. An activation key decrypts to those 20 bytes with four
 * date bytes mixed in, optionally followed by plugin entries. Checks run in this order: length,
 * expiry, then a match of the reversed hardware bytes against HardwareInfo.
 */
using System;
using System.Collections.Generic;
using System.Management;  // Need add reference
using System.Windows.Forms;
using MachineInfo;

namespace Core.Security
{
    using MachineInformation = Dictionary<String, String>;

    public partial class InstallationKey
    {
        /// <summary>
        /// Get hardware infromation.
        /// </summary>
        public static byte[] HardwareInfo()
        {
            // The volume serial of the drive named by StartupPath's first character is appended
            // once per CPU id, and then every CPU id is appended. Two ids give serial + serial +
            // id1 + id2.
            string[] cpu = MachineInfo.CPU.GetCPUId();
            string mac = MachineInfo.LogicalDisk.GetVolumeSerial(Application.StartupPath[0].ToString());
            string s = "";
            foreach (String s2 in cpu) { s += mac; }
            foreach (String s2 in cpu) { s += s2; }

            // Fixed letters go in at fixed positions, each only when the string is already longer
            // than that position. Each insertion shifts the characters after it, so later
            // positions count in the already-changed string.
            int i = 2;
            if (s.Length > i) s = s.Insert(i, "A");
            i = 3;
            if (s.Length > i) s = s.Insert(i, "L");
            i = 5;
            if (s.Length > i) s = s.Insert(i, "E");
            i = 7;
            if (s.Length > i) s = s.Insert(i, "X");
            i = 11;
            if (s.Length > i) s = s.Insert(i, "A");
            i = 13;
            if (s.Length > i) s = s.Insert(i, "N");
            i = 17;
            if (s.Length > i) s = s.Insert(i, "D");
            i = 19;
            if (s.Length > i) s = s.Insert(i, "E");
            i = 23;
            if (s.Length > i) s = s.Insert(i, "R");
            i = 29;
            if (s.Length > i) s = s.Insert(i, "M");
            i = 31;
            if (s.Length > i) s = s.Insert(i, "O");
            i = 37;
            if (s.Length > i) s = s.Insert(i, "R");
            i = 41;
            if (s.Length > i) s = s.Insert(i, "T");
            i = 43;
            if (s.Length > i) s = s.Insert(i, "I");
            i = 47;
            if (s.Length > i) s = s.Insert(i, "M");
            i = 49;
            if (s.Length > i) s = s.Insert(i, "E");
            i = 53;
            if (s.Length > i) s = s.Insert(i, "R");
            i = 59;
            if (s.Length > i) s = s.Insert(i, "L");
            i = 61;
            if (s.Length > i) s = s.Insert(i, "Y");

            System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
            System.Security.Cryptography.SHA1CryptoServiceProvider sha = new System.Security.Cryptography.SHA1CryptoServiceProvider();

            // SHA1 needs 20 bytes
            byte[] hardwareKey = sha.ComputeHash(ue.GetBytes(s));

            return hardwareKey;
        }

        /// <summary>
        /// Validate the harware information. 
        /// </summary>
        static private bool IsHardwareInfo(byte[] TDESKey)
        {
            byte[] hardwareKey = HardwareInfo();

            // Keys of different length never match, and the rest is compared byte by byte.
            if (hardwareKey.Length != TDESKey.Length)
                return false;

            for (int i = 0; i < hardwareKey.Length; i++)
            {
                if (hardwareKey[i] != TDESKey[i])
                    return false;
            }

            return true;
        }

        public static string GetInstallationKey()
        {
            byte[] DecodeHex = HardwareInfo();

            // The hash is reversed before encryption; the activation checks reverse the bytes they
            // extract before comparing.
            System.Array.Reverse(DecodeHex);
            string EncodeString = Cryptography.EncryptString(DecodeHex);

            return EncodeString;
        }

        /// <summary>
        /// Invalid key length, return 1.
        /// Expired date, return 2.
        /// Check hardware, return 3.
        /// Return 0 is no error.
        /// </summary>
        public static int IsValidActivateKey(string key)
        {
            // 20 bytes hardware key
            // 4 bytes date 2011/10/16
            byte[] DecodeHex = Cryptography.DecryptString(key);

            if (DecodeHex.Length != 24)
                return 1;

            byte[] hardwareKey = new byte[20];
            byte[] dateTime = new byte[4];

            int i = 0, j = 0;
            // Bytes at positions 2, 6, 10 and 13 are the date. The other 20 go, in order, into
            // hardwareKey.
            for (; i < DecodeHex.Length; i++)
            {
                if (i == 2) dateTime[0] = DecodeHex[i];
                else if (i == 6) dateTime[1] = DecodeHex[i];
                else if (i == 10) dateTime[2] = DecodeHex[i];
                else if (i == 13) dateTime[3] = DecodeHex[i];
                else
                {
                    hardwareKey[j] = DecodeHex[i];
                    j++;
                }
            }

            // The year is the first byte × 100 + the second, so 20 and 5 give 2005; the third byte
            // is the month and the fourth the day. Out-of-range values make the DateTime
            // constructor throw, and this overload does not catch it.
            DateTime date = new DateTime(dateTime[0] * 100 + dateTime[1], dateTime[2], dateTime[3]);

            // Expiry is checked before hardware, so an expired key used on another machine returns
            // 2.
            if (date.CompareTo(DateTime.Now) < 0)
                return 2;

            System.Array.Reverse(hardwareKey);

            if (!IsHardwareInfo(hardwareKey))
                return 3;

            return 0;
        }

        /// <summary>
        /// A key of IsValidActivateKey's 24 bytes followed by the licensed plugins as UTF-8 text,
        /// "name,yyyyMMdd" entries separated by ';'. The same codes as IsValidActivateKey; a key
        /// that can't be read gives 1 before anything else is checked.
        /// </summary>
        public static int IsValidActivateKey2(string key, ref string[] pluginNames, ref DateTime[] dates)
        {
            byte[] DecodeHex = Cryptography.DecryptString(key);
            // Bytes past 24 are the plugin list, so a key of exactly 24 bytes has no plugins.
            if (DecodeHex.Length < 24)
                return 1;

            byte[] hardwareKey = new byte[20];
            int[] dateIndexes = new int[] { 2, 6, 10, 13 };
            for (int i = 0, j = 0; i < 24; i++)
                if (System.Array.IndexOf(dateIndexes, i) < 0)
                    hardwareKey[j++] = DecodeHex[i];

            DateTime date;
            List<string> names = new List<string>();
            List<DateTime> nameDates = new List<DateTime>();
            // A bad date, invalid UTF-8 (the decoder is set to throw), or an entry date not in
            // yyyyMMdd form is caught and returns 1.
            try
            {
                date = new DateTime(DecodeHex[2] * 100 + DecodeHex[6], DecodeHex[10], DecodeHex[13]);
                string plugins = new System.Text.UTF8Encoding(false, true).GetString(DecodeHex, 24, DecodeHex.Length - 24);
                foreach (string entry in plugins.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = entry.Split(',');
                    // Each entry must have exactly one comma.
                    if (parts.Length != 2)
                        return 1;
                    names.Add(parts[0]);
                    nameDates.Add(DateTime.ParseExact(parts[1], "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            catch (Exception)
            {
                return 1;
            }

            if (date.CompareTo(DateTime.Now) < 0)
                return 2;

            System.Array.Reverse(hardwareKey);

            if (!IsHardwareInfo(hardwareKey))
                return 3;

            // The outputs are assigned only on success, so on any other code the caller's arrays
            // stay as they were.
            pluginNames = names.ToArray();
            dates = nameDates.ToArray();
            return 0;
        }

        // 0: Valid; 1: Error 1: Invalid Key; 2: Error 2: Key Expired; 3: Invalid Hardware Information
        public static int IsValidActivateKey2(string key)
        {
            string[] pluginNames = new string[0];
            DateTime[] dates = new DateTime[0];

            return IsValidActivateKey2(key, ref pluginNames, ref dates);
        }

        // 0: Valid; 1: Error 1: Invalid Key; 2: Error 2: Key Expired; 3: Invalid Hardware Information; 4: Do not contain pluginname
        public static int IsContainPlugin(string key, string pluginname)
        {
            string[] pluginNames = new string[0];
            DateTime[] dates = new DateTime[0];

            int code = IsValidActivateKey2(key, ref pluginNames, ref dates);

            if (code != 0)
                return code;
            else
            {
                for (int i = 0; i < pluginNames.Length; i++)
                {
                    // This is a substring test: the requested name must contain a listed name, so
                    // a listed "Pro" matches "ProfileExport". The first match decides, and its own
                    // date can still return 2.
                    if (pluginname.Contains(pluginNames[i]))
                    {
                        if (dates[i].CompareTo(DateTime.Now) < 0)
                            return 2;

                        return 0;
                    }
                }
            }

            return 4;
        }

        public static string KeyInfo(string key)
        {
            string[] pluginNames = new string[0];
            DateTime[] dates = new DateTime[0];

            int code = IsValidActivateKey2(key, ref pluginNames, ref dates);


            string sKeyInfo = "";
            // The key is wrapped every 50 characters and each new line is indented 13 spaces under
            // the label. The Replace on the next lines removes that indent when a trailing break
            // would put it before "Status".
            sKeyInfo += "Current Key: " + NORRETO.String.NewLineEvery(key, 50).Replace("\r\n", "\r\n             ");
            sKeyInfo += "Status:      ";
            sKeyInfo = sKeyInfo.Replace("             Sta", "Sta");

            switch (code)
            {
                case 0:
                    sKeyInfo += "Valid";
                    break;
                case 1:
                    sKeyInfo += "Error 1: Invalid Key";
                    break;
                case 2:
                    sKeyInfo += "Error 2: Key Expired";
                    break;
                case 3:
                    sKeyInfo += "Error 3: Invalid Hardware Information";
                    break;
                default:
                    sKeyInfo += "Unknow";
                    break;
            }

            // "$$$" marks where the list starts. With plugins, the first ", " after it turns into
            // spaces, as in "Plugins:    A, B". Without plugins, the marker becomes " No Plugins".
            sKeyInfo += "\r\nPlugins:$$$";
            for (int i = 0; i < pluginNames.Length; i++)
            {
                sKeyInfo += ", " + pluginNames[i];
            }
            sKeyInfo = sKeyInfo.Replace(":$$$,", ":    ");
            sKeyInfo = sKeyInfo.Replace("$$$", " No Plugins");

            // Only the first plugin's date is shown here, not the key's own date; a key that
            // failed any check shows "Unknown".
            sKeyInfo += "\r\nExpires in:  " + (dates.Length > 0 ? NORRETO.DateTime.TimeExpired(dates[0]) :
                "Unknown");

            sKeyInfo += "\r\nFor more information, please contact the developers.";

            return sKeyInfo;
        }
    }
}
