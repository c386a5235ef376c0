/*
 * Parses NMEA GPS sentences into position and motion values. NMEAMessage holds the fields shared
 * by sentence types and a helper converting the ddmm.mmmm coordinate layout to decimal degrees;
 * GPRMC splits one recommended-minimum sentence on commas and fills its fields by position.
 * Numeric fields that are empty or fail to parse become -1 rather than throwing.
 */
using System;

namespace Core.Devices.GPS.NMEA
{
    public abstract class NMEAMessage
    {
        protected const char SPLITTER = ',';
        protected const char CHECKSUM_SPLITTER = '*';

        protected string checkSum;
        public string CheckSum { get { return checkSum; } }

        /// <summary>
        /// Stays 0.0 until a subclass sets it; GPRMC sets -1 when the field is empty or unparsable.
        /// </summary>
        protected double latitude = 0.0;
        public double Latitude { get { return latitude; } }

        protected string nsIndicator;
        public string NsIndicator { get { return nsIndicator; } }

        protected double longitude = 0.0;
        public double Longitude { get { return longitude; } }

        protected string ewIndicator;
        public string EwIndicator { get { return ewIndicator; } }

        protected double hdop;
        public double Hdop { get { return hdop; } }

        protected double altitude;
        public double Altitude { get { return altitude; } }

        protected int positionFix;
        public int PositionFix { get { return positionFix; } }

        protected int satellitesUsed;
        public int SatellitesUsed { get { return satellitesUsed; } }

        protected double speed;
        public double Speed { get { return speed; } }

        /// <summary>
        /// Formats with six decimals using the current culture, so the separator may differ from
        /// the invariant-culture input.
        /// </summary>
        public override string ToString()
        {
            return Latitude.ToString("0.000000") + "," + Longitude.ToString("0.000000");
        }

        /// <summary>
        /// Splits the value at the hundreds: 4807.038 gives 48 whole units and 7.038 left over,
        /// returned as 48 + 7.038/60 = 48.1173. GPRMC stores latitude and longitude as parsed,
        /// without calling this.
        /// </summary>
        protected double MinuteToDecimal(double DMMmmmm) 
        {
            double minute = (int)(DMMmmmm / 100);
            double second = DMMmmmm - minute * 100;
            return minute + second/60;
        }
    }

    public class GPRMC : NMEAMessage
    {
        public static string SentenceID { get { return "GPRMC"; } }

        private double utcTime;
        public double UtcTime { get { return utcTime; } }

        private string validaty;
        public string Validaty { get { return validaty; } }

        private double trueCourse;
        public double TrueCourse { get { return trueCourse; } }

        private string dateStamp;
        public string DateStamp { get { return dateStamp; } }

        private double variation;
        public double Variation { get { return variation; } }

        private string ewIndicatorv;
        public string EwIndicatorv { get { return ewIndicatorv; } }

        public GPRMC(string sentense)
        {
            // Fields are read by index, fields[0] being the sentence ID; the string fields are
            // read outside any try, so a sentence needs at least eleven comma-separated fields.
            string[] fields = sentense.Split(SPLITTER);
            // Parsing uses the invariant culture, so a period is the decimal separator whatever
            // the machine's locale.
            try { if (fields[1] != "") utcTime = Double.Parse(fields[1], System.Globalization.CultureInfo.InvariantCulture); else utcTime = -1; }  // UTC of position
            catch { utcTime = -1; }
            validaty = fields[2];                   // Data status (V=navigation receiver warning)
            try { if (fields[3] != "") latitude = Double.Parse(fields[3], System.Globalization.CultureInfo.InvariantCulture); else latitude = -1; }     // Latitude of position
            catch { latitude = -1; }
            nsIndicator = fields[4];                // N or S
            try { if (fields[5] != "") longitude = Double.Parse(fields[5], System.Globalization.CultureInfo.InvariantCulture); else longitude = -1; }    // Longitude of position
            catch { longitude = -1; }
            ewIndicator = fields[6];                // E or W
            try { if (fields[7] != "") speed = Double.Parse(fields[7], System.Globalization.CultureInfo.InvariantCulture); else speed = -1; }         // Speed over ground in knots
            catch { speed = -1; }
            try { if (fields[8] != "") trueCourse = Double.Parse(fields[8], System.Globalization.CultureInfo.InvariantCulture); else trueCourse = -1; }  // Track made good in degrees True
            catch { trueCourse = -1; }
            dateStamp = fields[9];                  // UT date
            try { if (fields[10] != "") variation = Double.Parse(fields[10], System.Globalization.CultureInfo.InvariantCulture); else variation = -1; }   // Magnetic variation degrees (Easterly var. subtracts from true course)
            catch { variation = -1; }
        }

    }

}
