/*
 * Parses one GGA fix sentence of the NMEA 0183 standard into read-only fields. The constructor
 * splits the text on commas and reads each field at its fixed position, from UTC time at 1 to the
 * station ID and checksum at 14. Each field has its own try block, so a missing or malformed field
 * falls back to -1 or an empty string and the rest are still read. A failure in any numeric or
 * indicator field also sets latitude, longitude and altitude to -1, so the position can be checked
 * for -1. Position, fix, satellites, HDOP, altitude and checksum go to inherited fields.
 */
using System;

namespace Core.Devices.GPS.NMEA
{
    /// <summary>
    /// 全球定位資訊
    /// </summary>
    public class GPGGA : NMEAMessage
    {
        /// <summary>
        /// Sentence type name, given without the leading '$' that starts the raw sentence.
        /// </summary>
        public static string SentenceID
        {
            get { return "GPGGA"; }
        }

        /// <summary>
        /// Raw hhmmss.ss value as a double, e.g. "123519.00" becomes 123519.0; -1 when the field is
        /// empty or unparsable.
        /// </summary>
        private double utcTime;
        /// <summary>
        /// UTC 時間
        /// </summary>
        public double UtcTime
        {
            get { return utcTime; }
        }

        private string altitudeUnits;
        /// <summary>
        /// 高程單位
        /// </summary>
        public string AltitudeUnits
        {
            get { return altitudeUnits; }
        }

        private string geoidSeperetion;
        public string GeoidSeperetion
        {
            get { return geoidSeperetion; }
        }

        private string seperationUnits;
        public string SeperationUnits
        {
            get { return seperationUnits; }
        }

        private string dgpsAge;
        /// <summary>dgps age
        /// 
        /// </summary>
        public string DgpsAge
        {
            get { return dgpsAge; }
        }

        private string dgpsStationID;
        public string DgpsStationID
        {
            get { return dgpsStationID; }
        }


        /// <summary>
        /// 建立一個NMEA $GPGGA 訊息。
        /// </summary>
        /// <param name="sentense"></param>
        public GPGGA(string sentense)
        {
            // Split keeps empty entries, so every field stays at its fixed position; a null
            // sentence throws here, outside every try block.
            string[] items = sentense.Split(',');
            try
            {
                // An empty field is a valid "no data" marker and gives -1 without an exception; a
                // sentence too short to reach the field throws IndexOutOfRangeException, caught
                // below.
                if (items[1] != "")
                    utcTime = Double.Parse(items[1], System.Globalization.CultureInfo.InvariantCulture);
                else
                    utcTime = -1;
            }
            catch
            {
                utcTime = -1;
                altitude = -1;
                latitude = -1;
                longitude = -1;
            }
            try
            {
                // Latitude arrives as degrees and minutes (ddmm.mmmm) and goes through
                // MinuteToDecimal; the hemisphere is kept in nsIndicator and is not applied to
                // this value here.
                if (items[2] != "")
                    latitude = MinuteToDecimal(Double.Parse(items[2], System.Globalization.CultureInfo.InvariantCulture));
                else
                    latitude = -1;
            }
            catch
            {
                altitude = -1;
                latitude = -1;
                longitude = -1;
            }
            try
            {
                nsIndicator = items[3];
                // Any text other than exactly "N" or "S", lowercase included, becomes an empty
                // string; the E/W field below follows the same rule.
                if (nsIndicator != "N" && nsIndicator != "S") nsIndicator = "";
            }
            catch
            {
                nsIndicator = "";
                altitude = -1;
                latitude = -1;
                longitude = -1;
            }
            try
            {
                if (items[4] != "")
                    longitude = MinuteToDecimal(Double.Parse(items[4], System.Globalization.CultureInfo.InvariantCulture));
                else
                    longitude = -1;
            }
            catch
            {
                altitude = -1;
                latitude = -1;
                longitude = -1;
            }
            try
            {
                ewIndicator = items[5];
                if (ewIndicator != "E" && ewIndicator != "W") ewIndicator = "";
            }
            catch
            {
                ewIndicator = "";
                altitude = -1;
                latitude = -1;
                longitude = -1;
            }
            try
            {
                if (items[6] != "")
                    positionFix = Int32.Parse(items[6]);
                else
                    positionFix = -1;
            }
            catch
            {
                positionFix = -1;
                altitude = -1;
                latitude = -1;
                longitude = -1;
            }
            try
            {
                if (items[7] != "")
                    satellitesUsed = Int32.Parse(items[7]);
                else
                    satellitesUsed = -1;
            }
            catch
            {
                satellitesUsed = -1;
                altitude = -1;
                latitude = -1;
                longitude = -1;
            }
            try
            {
                // InvariantCulture makes the '.' decimal point parse the same on every system
                // locale.
                if (items[8] != "")
                    hdop = Double.Parse(items[8], System.Globalization.CultureInfo.InvariantCulture);
                else
                    hdop = -1;
            }
            catch
            {
                hdop = -1;
                altitude = -1;
                latitude = -1;
                longitude = -1;
            }
            try
            {
                // This block runs after every block that resets altitude, so its final value comes
                // from field 9 alone: a valid number here replaces a -1 set by an earlier failure.
                if (items[9] != "")
                    altitude = Double.Parse(items[9], System.Globalization.CultureInfo.InvariantCulture);
                else
                    altitude = -1;
            }
            catch
            {
                altitude = -1;
                latitude = -1;
                longitude = -1;
            }
            try
            {
                // Fields 10 to 13 are copied as raw text in one block; if the sentence ends early,
                // the catch resets all four to empty, even those already assigned.
                altitudeUnits = items[10];
                geoidSeperetion = items[11];
                seperationUnits = items[12];
                dgpsAge = items[13];
            }
            catch
            {
                altitudeUnits = "";
                geoidSeperetion = "";
                seperationUnits = "";
                dgpsAge = "";
            }
            try
            {
                // Field 14 is "station*checksum", e.g. "0012*6A" gives station "0012" and checksum
                // "6A"; without a '*' the checksum is empty and the station keeps the whole field,
                // and with no field 14 the station ID stays null.
                string[] lastElement = items[14].Split('*');
                dgpsStationID = lastElement[0];
                checkSum = lastElement[1];
            }
            catch
            {
                checkSum = "";
            }
        }
    }
}
