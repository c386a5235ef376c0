using System;
using System.Collections.Generic;
using System.IO;
using Core.Data;
using Core.Enum;

namespace Core.Devices.IRI
{
    /// <summary>
    /// The bump integrator: each record (a Data.Element) holds the vertical movement in mm that the
    /// integrator counted since the record before. Its unique name is "BumpIntegrator".
    /// </summary>
    public class Database : AbDatabase
    {
        private LookupTable lookupTable = new LookupTable("");

        public Database()
        {
            description = "This file contains bump integrator information.";
        }

        public override DatabaseType DatabaseType { get { return DatabaseType.IRI; } }

        public override AbElement ElementExample { get { return new Element(0, 0.0); } }

        public override string Extension { get { return ".iri"; } }

        public override bool IsDatabase(FileInfo file)
        {
            return file.Extension.ToLower() == Extension;
        }

        public override string UniqueName
        {
            get { return Core.Configuration.UniqueName(DatabaseType.IRI, fileInfo); }
            set { base.UniqueName = value; }
        }

        /// <summary>
        /// The speed table that turns the raw bump rate into IRI; kept in the file's properties.
        /// </summary>
        public LookupTable LookupTable
        {
            get { return lookupTable; }
            set
            {
                lookupTable = value;
                AddProperties(ConfigurationKeyword.LookupTable, value.ToString());
            }
        }

        /// <summary>
        /// The bump rate (m/km) between the two keys over that distance (km), corrected by the
        /// lookup table's row for that speed; 0 over no distance.
        /// </summary>
        public double GetIRIAbsoluteValue(long startKey, long endKey, double distance, double speed)
        {
            if (distance <= 0) return 0;
            double rate = GetBumpRate(startKey, endKey, distance);
            TableElement row = lookupTable.Get(speed);
            return row == null ? rate : row.IRI(rate);
        }

        /// <summary>
        /// The raw bump rate (m/km) between the two keys over that distance (km).
        /// </summary>
        public double GetBumpRate(long startKey, long endKey, double distance)
        {
            double bump = 0;
            for (int i = 0; i < Count; i++)
            {
                AbElement element = Get(i);
                if (element != null && startKey < element.Key && element.Key <= endKey)
                    bump += ((Element)element).GetDouble();
            }
            return bump / 1000.0 / distance;
        }

        public override void ClearExtraSetting()
        {
            lookupTable = new LookupTable("");
        }

        public override void Config(Dictionary<string, string> prop)
        {
            if (prop.ContainsKey(ConfigurationKeyword.LookupTable))
                LookupTable = new LookupTable(prop[ConfigurationKeyword.LookupTable]);
        }

        protected override bool SetElement(string[] substring)
        {
            try
            {
                Set(System.Convert.ToInt32(substring[0]), new Element(System.Convert.ToInt64(substring[1]), substring[2]));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// An ARRB line is "key,bump"; other lines (a header) are skipped.
        /// </summary>
        protected override bool SetElement2(string filenameAndLine)
        {
            string[] values = filenameAndLine.Substring(filenameAndLine.IndexOf('|') + 1).Split(',');
            long key;
            double bump;
            if (values.Length == 2 && long.TryParse(values[0], out key) && double.TryParse(values[1], out bump))
                InsertSortBackward(new Element(key, bump));
            return true;
        }

        protected override void SetInitValue(string[] substring)
        {
            initValue = new Element(System.Convert.ToInt64(substring[0]), substring[1]);
        }

        protected override void ConvertDatabase() { }

        protected override bool DatabaseExtraSetting()
        {
            lookupTable = new LookupTable(GetProperties(ConfigurationKeyword.LookupTable));
            return true;
        }

        protected override void DatabaseExtraSetting2() { }

        protected override bool FileNotExisted() { return false; }
    }

    /// <summary>
    /// Rows of speed ranges, saved as "minSpeed,maxSpeed,slope,offset" rows separated by ';'.
    /// </summary>
    public class LookupTable
    {
        private List<TableElement> rows = new List<TableElement>();

        public LookupTable(string text)
        {
            foreach (string row in text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                rows.Add(new TableElement(row));
        }

        public List<TableElement> Rows { get { return rows; } }

        /// <summary>
        /// The first row whose range holds that speed, or null.
        /// </summary>
        public TableElement Get(double speed)
        {
            foreach (TableElement row in rows)
                if (row.MinSpeed <= speed && speed < row.MaxSpeed) return row;
            return null;
        }

        public override string ToString()
        {
            return string.Join(";", rows.ConvertAll(row => row.ToString()).ToArray());
        }
    }

    /// <summary>
    /// One speed range (km/h) of the lookup table: IRI = Slope x bump rate + Offset.
    /// </summary>
    public class TableElement
    {
        public double MinSpeed, MaxSpeed, Slope, Offset;

        public TableElement(double minSpeed, double maxSpeed, double slope, double offset)
        {
            MinSpeed = minSpeed;
            MaxSpeed = maxSpeed;
            Slope = slope;
            Offset = offset;
        }

        public TableElement(string text)
        {
            string[] values = text.Split(',');
            MinSpeed = System.Convert.ToDouble(values[0]);
            MaxSpeed = System.Convert.ToDouble(values[1]);
            Slope = System.Convert.ToDouble(values[2]);
            Offset = System.Convert.ToDouble(values[3]);
        }

        public double IRI(double bumpRate)
        {
            return Slope * bumpRate + Offset;
        }

        public override string ToString()
        {
            return MinSpeed + "," + MaxSpeed + "," + Slope + "," + Offset;
        }
    }
}
