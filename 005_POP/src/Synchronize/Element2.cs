/*
 * One synchronized record: GPS position, distance, speed, station and one value per column of a
 * header list shared by all records. The record is stored as a comma separated message that
 * ComposeMessage writes and DecomposeMessage parses, so SetIndex and SetValue recompose it after
 * each change. Columns are found by name in the static header, so the header must be set before
 * records are built or read by name.
 */
using System;using System.Drawing;
using System.Collections;

using Core.Project;
using Core.Enum;
using Convert = System.Convert;
using Core.Data;
using NORRETO;
using Core.Devices.GPS;

namespace POP.Synchronize
{
    public class Element2 : Core.Data.AbElement
    {
        /// <summary>
        /// Static, so every Element2 in the process shares one column list.
        /// </summary>
        static ArrayList header = new ArrayList();
        public static ArrayList Header
        {
            get { return Element2.header; }
            set { Element2.header = value; }
        }
        /// <summary>
        /// The getter puts a comma after each entry, e.g. header A, B gives "A,B,". The setter
        /// splits on commas, one entry per piece.
        /// </summary>
        public static string HeaderString
        {
            get
            {
                string result = "";
                for (int i = 0; i < Element2.header.Count; i++)
                    result += Element2.header[i].ToString() + ",";
                return result;
            }
            set
            {
                Element2.header = new ArrayList();

                string[] values = value.Split(',');
                for (int i = 0; i < values.Length; i++)
                    Element2.header.Add(values[i]);
            }
        }

        /// <summary>
        /// Defaults for a record built from a key alone.
        /// </summary>
        PointF gpsCoordinate = new PointF(-1, -1);
        double distance = -1;
        string sta = "0+000";
        double speed = 0;

        ArrayList value = new ArrayList();

        public Element2()
        {
        }

        public Element2(long key, PointF gps, double distance, string sta, ArrayList value)
        {
            this.key = key;
            this.gpsCoordinate = gps;
            this.distance = distance;
            this.sta = sta;
            this.value = value;
            this.ComposeMessage();
        }

        /// <summary>
        /// Starts with one -1 placeholder per header column.
        /// </summary>
        public Element2(long key)
        {
            this.key = key;

            this.value = new ArrayList();
            foreach (string h in header)
                this.value.Add(-1);

            this.ComposeMessage();
        }

        /// <summary>
        /// Rebuilds all fields from a stored key and message; the key must parse as a 64-bit
        /// integer.
        /// </summary>
        public Element2(string key, string message)
        {
            this.key = Convert.ToInt64(key);
            this.message = message;

            this.DecomposeMessage();
        }

        public override string ComposeMessage()
        {
            // Example: GPS (1.5, 2), distance 0.1, speed 30, station 0+100 and values 3 and -1
            // give "1.5,2,0.1,30,0+100,3,-1,".
            message = Convert.ToDouble(gpsCoordinate.X) + "," + Convert.ToDouble(gpsCoordinate.Y) +
                "," + distance + "," + speed + "," + sta + ",";

            for (int i = 0; i < value.Count; i++)
            {
                message += value[i].ToString();
                message += ",";
            }
            return message;
        } 

        public override void DecomposeMessage()
        {
            // Fields 0 to 4 are fixed. Because of the trailing comma, the last field is empty and
            // is not a value.
            string[] values = message.Split(',');
            this.gpsCoordinate = new PointF((float)Convert.ToDouble(values[0]), (float)Convert.ToDouble(values[1]));
            this.distance = Convert.ToDouble(values[2]);
            this.speed = Convert.ToDouble(values[3]);
            sta = values[4];

            this.value = new ArrayList();
            // For "1.5,2,0.1,30,0+100,3,-1," the split gives 8 pieces; pieces 5 and 6 become
            // values and piece 7 is skipped.
            for (int i = 5; i < values.Length - 1; i++)
                value.Add(NORRETO.String.Numeric(values[i]));
        }

        public override string ExportString(object []objects)
        {
            string messages = "";
            // Each object is cast to string and looked up with GetValue, so unknown names export
            // as 0.
            foreach (string obj in objects)
                messages += GetValue(obj) + ",";
            return messages;
        }

        protected override string MessageHeader()
        {
            // Fixed column titles for the first five message fields, then the header columns.
            return "GPSLat , GPSLog , Distacne , Speed ,STATION , " + HeaderString;
        }

        /// <summary>
        /// Position of the first header entry equal to the device name, or -1.
        /// </summary>
        int valueIndex(string device)
        {
            for (int i = 0; i < header.Count; i++)
                if (header[i].ToString() == device)
                {
                    return i;
                }
            return -1;
        }

        /// <summary>
        /// Returns -1 when the device is not in the header or has no stored value. GetValue returns
        /// 0 in the same case. Indexes take the first column of the name, values the last, because
        /// the IRI column is appended under the BumpIntegrator device's name.
        /// </summary>
        public int GetIndex(string device)
        {
            int index = valueIndex(device);
            if (0 <= index && index < value.Count)
                return Convert.ToInt32(value[index]);
            else
                return -1;
        }

        public void SetIndex(string device, int index)
        {
            int headerIndex = valueIndex(device);
            if (headerIndex == -1) return;
            // Pads with -1 up to the column: with 1 stored value and the column at index 2, two -1
            // entries are added before the write.
            if (headerIndex >= value.Count)
            {
                for (int i = value.Count; i <= headerIndex; i++)
                    value.Add(-1);
            }
            value[headerIndex] = index;

            ComposeMessage();
        }

        public void SetValue(string device, double index)
        {
            // Unknown names are ignored; known ones are padded as in SetIndex but found by their
            // last column.
            int headerIndex = header.LastIndexOf(device);
            if (headerIndex == -1) return;
            if (headerIndex >= value.Count)
            {
                for (int i = value.Count; i <= headerIndex; i++)
                    value.Add(-1);
            }
            value[headerIndex] = index;

            ComposeMessage();
        }

        public double GetValue(string device)
        {
            int index = header.LastIndexOf(device);
            if (0 <= index && index < value.Count)
                return Convert.ToDouble(value[index]);
            else
                return 0;
        }
        
        #region GPS Coordinate

        /// <summary>
        /// Unlike SetIndex and SetValue, these setters leave the message holding the old values
        /// until ComposeMessage runs.
        /// </summary>
        public PointF GPSCoordinate
        {
            get { return this.gpsCoordinate; }
            set { this.gpsCoordinate = value; }
        }

        public double Distance
        {
            get { return this.distance; }
            set { this.distance = value; }
        }

        public string STA
        {
            get { return this.sta; }
            set
            {
                this.sta = value;
            }
        }

        public double Speed
        {
            get { return this.speed; }
            set { this.speed = value; }
        }
        #endregion
    }
}
