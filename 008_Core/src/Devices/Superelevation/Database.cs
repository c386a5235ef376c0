/*
 * Stores superelevation samples as SuperElement records and turns each stored encoder pair into an
 * angle. Its six settings are kept as string properties: every Config overload writes them with
 * AddProperties, and then SetParameter reads them back and copies them into static fields here and
 * on SuperElement. As a result, all SuperElement instances compute angles from the most recently
 * configured values. The constructor applies built-in defaults, and DatabaseExtraSetting
 * re-applies the stored properties through Config(). GetBodyDegree, GetSuperElevationDegree,
 * GetSuperElevationPercent and GetAverageBodyDegree build on one another to turn a stored index
 * into a degree, a percent or a windowed mean.
 */
using System;
using System.Collections.Generic;
using Core.Data;
using Core.Enum;
using Convert = System.Convert;
using System.Windows.Forms;
using System.Drawing;

namespace Core.Devices.Superelevation
{
    public class Database : AbDatabase
    {
        public override System.Drawing.Bitmap Icon
        {
            get { throw new NotImplementedException(); }
        }
        public override AbElement ElementExample
        {
            // Built with both encoder readings at 0, so its message is "0$0".
            get { return new SuperElement(0, 0); }
        }

        public override DatabaseType DatabaseType
        {
            get { return DatabaseType.Superelevation ; }
        }

        public override bool CanExport
        {
            get { return true; }
        }

        public override string Extension
        {
            get { return ".txt"; }
        }

        /// <summary>
        /// Static copies filled by SetParameter and shared by every Database instance, so the last
        /// instance configured sets them for all. compliment holds the count 2^AEncoderDataSize,
        /// not the bit width.
        /// </summary>
        private static int compliment = 0;
        private static double perimeter = 0;
        private static double encoderspace = 0;
        private static int encoderInit0 = 0;
        private static int encoderInit1 = 0;

        public static int Compliment
        {
            get { return compliment; }
        }

        public static double Perimeter
        {
            get { return perimeter; }
        }
        public static double Encoderspace
        {
            get { return encoderspace; }
        }

        public static int EncoderInit0
        {
            get { return encoderInit0; }
        }

        public static int EncoderInit1
        {
            get { return encoderInit1; }
        }

        public Database()
        {
            description = "This file contains superelevation information.";
            // Runs the full configure path at construction, so the static SuperElement settings
            // hold these defaults from the first Database onward; with 12 bits, compliment becomes
            // 4096.
            Config(12, 298.45, 1200.0, 0.0, 0, 0);
        }

        /// <summary>
        /// Reads the six stored properties back and passes them through the main overload, so each
        /// value makes a round trip through its string form.
        /// </summary>
        public void Config()
        {
            Config(Convert.ToInt32(GetProperties("AEncoderDataSize")),
                  Convert.ToDouble(GetProperties("Perimeter")),
                  Convert.ToDouble(GetProperties("EncoderSpace")),
                  Convert.ToDouble(GetProperties("GError")), 
                  Convert.ToInt32(GetProperties("InitEncoder0")),
                  Convert.ToInt32(GetProperties("InitEncoder1")));
        }

        /// <summary>
        /// Same as Config() but reads from the given dictionary; a missing key throws
        /// KeyNotFoundException from the dictionary indexer.
        /// </summary>
        public override void Config(Dictionary<string, string> prop)
        {
            Config(Convert.ToInt32(prop["AEncoderDataSize"]),
                  Convert.ToDouble(prop["Perimeter"]),
                  Convert.ToDouble(prop["EncoderSpace"]),
                  Convert.ToDouble(prop["GError"]),
                  Convert.ToInt32(prop["InitEncoder0"]),
                  Convert.ToInt32(prop["InitEncoder1"]));
        }

        /// <summary>
        /// The properties must be stored before SetParameter runs, because it reads them back from
        /// the store rather than from these arguments. GError is only stored here and is read on
        /// demand through GyroOffset.
        /// </summary>
        public void Config(int AEncoderDataSize, double Perimeter, double EncoderSpace, double GError, int InitEncoder0, int InitEncoder1)
        {
            AddProperties("AEncoderDataSize", AEncoderDataSize.ToString());
            AddProperties("Perimeter", Perimeter.ToString());
            AddProperties("EncoderSpace", EncoderSpace.ToString());
            AddProperties("GError", GError.ToString());
            AddProperties("InitEncoder0", InitEncoder0.ToString());
            AddProperties("InitEncoder1", InitEncoder1.ToString());

            SetParameter();
        }

        private void SetParameter()
        {
            int AEncoderDataSize = Convert.ToInt32(GetProperties("AEncoderDataSize"));
            double Perimeter = Convert.ToDouble(GetProperties("Perimeter"));
            double EncoderSpace = Convert.ToDouble(GetProperties("EncoderSpace"));

            // Example: AEncoderDataSize 12 gives 4096, which SuperElement also halves to 2048 for
            // its wraparound check.
            compliment =(int)System.Math.Pow(2.0,AEncoderDataSize);
            perimeter = Perimeter;
            encoderspace = EncoderSpace;
            encoderInit0 = Convert.ToInt32(GetProperties("InitEncoder0"));
            encoderInit1 = Convert.ToInt32(GetProperties("InitEncoder1"));

            // Pushes the values into the SuperElement statics; without this step GetDegree would
            // keep using SuperElement's own initial values.
            SuperElement.Compliment = compliment;
            SuperElement.EncoderInit0 = encoderInit0;
            SuperElement.EncoderInit1 = encoderInit1;
            SuperElement.Perimeter = perimeter;
            SuperElement.EncoderSpace = encoderspace;
        }

        public override void ClearExtraSetting()
        {
        }

        /// <summary>
        /// Parsed from the property store on every read, so a changed GError takes effect without
        /// another SetParameter call.
        /// </summary>
        public double GyroOffset
        {
            get { return Convert.ToDouble(GetProperties("GError"));}
        }

        /// <summary>
        /// substring[0] is the element key and substring[1] its "left$right" message.
        /// </summary>
        protected override void SetInitValue(string[] substring)
        {
            initValue = new SuperElement(substring[0], substring[1]);
        }

        protected override bool SetElement(int index)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Expects the index, key and message in that order; any parse or Set failure is swallowed
        /// and reported as false.
        /// </summary>
        protected override bool SetElement(string[] substring)
        {
            try
            {
                Set(Convert.ToInt32(substring[0]), new SuperElement(substring[1], substring[2]));
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected override bool SetElement2(string line)
        {
            throw new NotImplementedException();
        }

        protected override void ConvertDatabase()
        {
        }

        protected override bool DatabaseExtraSetting()
        {
            // After loading, marks the database read-only and applies the stored settings to the
            // static fields.
            isReadOnly = true;
            Config();
            return true;
        }

        protected override void DatabaseExtraSetting2()
        {
            isReadOnly = true;
            throw new NotImplementedException();
        }

        protected override bool FileNotExisted()
        {
            return false;
        }

        
        public double GetBodyDegree()
        {
            return GetBodyDegree(Current);
        }

        /// <summary>
        /// An index not in the database yields 0 instead of throwing, so a caller cannot tell a
        /// missing sample from a level one.
        /// </summary>
        public double GetBodyDegree(int index)
        {
            if (!Contains(index))
                return 0;
            SuperElement se = (SuperElement)Get(index);

            return se.GetDegree();
        }

        public double GetSuperElevationDegree(int index, double rollAngle)
        {
            if (!Contains(index))
                return 0;
            SuperElement se = (SuperElement)Get(index);
            // Sum of the body angle, the caller's roll angle and the GError offset, all in
            // degrees.
            return se.GetDegree() + rollAngle + GyroOffset;
        }

        public double GetSuperElevationPercent(int index, double rollAngle)
        {
            // Converts degrees to a grade: for example, 2° gives tan(0.0349) × 100 ≈ 3.49 percent.
            return Math.Tan(GetSuperElevationDegree(index, rollAngle) * Math.PI / 180.0) * 100.0;
        }

        /// <summary>
        /// Averages indices from index - range/2 up to but excluding index + range/2, clipped to 0
        /// and Count; for example, index 10 with range 5 uses 8 through 11. Missing indices inside
        /// the window count as 0 through GetBodyDegree. With range 0 or 1 the window is empty and
        /// the result is 0.0/0, which is NaN.
        /// </summary>
        public double GetAverageBodyDegree(int index, int range)
        {
            int startindex= index - range/2;
            int endindex = index + range/2;
            startindex = (startindex < 0) ? 0 : startindex;
            endindex = (endindex > Count) ? Count : endindex;

           
            double total = 0.0;
            for(int i = startindex ; i < endindex; i++)
            {
                total += GetBodyDegree(i);
            }
            return total / (endindex - startindex);
        }
    }

   
}
