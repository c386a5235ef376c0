/*
 * Holds an odometer log of timestamped cumulative pulse counts and turns it into distance, time
 * and speed. Each Element has a tick-based key, a pulse count and a speed. Distance is the pulse
 * gain since the first record times DPP, the distance per pulse that Config derives from pulses
 * and distance per round. DatabaseExtraSetting reads the configuration, makes the database
 * read-only and publishes it through the static Core.Route.Element.OdoDB. Key lookups use the base
 * class FindIndex, then interpolate linearly between neighbouring records, and playback shows the
 * current distance on a route map as a fraction of the surveyed length.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Core.Data;
using Core.Enum;
using Core.LongitudinalProfile;
using Core.Project;
using Core.Route;
using System.ComponentModel;
using Core.Distress;

namespace Core.Devices.Odometer
{
    /// <summary>
    /// Odometer data
    /// </summary>
    public class Database : AbDatabase
    {
        /// <summary>
        /// The constructor replaces this with Config(5000, 0.00212), which gives 0.00212 / 5000 =
        /// 4.24e-7 per pulse.
        /// </summary>
        private double dpp = 0.0007;
        public Database()
        {
            description = "This file contains odometer information.";
            Config(5000, 0.00212);
        }
        public override bool IsDatabase(FileInfo file)
        {
            // Case-insensitive substring test, so ".ODO" matches, as does any extension that
            // contains ".odo".
            return file.Extension.ToLower().Contains(Extension);
        }
        public override Bitmap Icon
        {
            get { return Drawing.Images.Open(Application.StartupPath + "\\db_ico\\ico_odo.jpg"); }
        }

        public override AbElement ElementExample
        {
            get { return new Element(0, 0); }
        }

        public override DatabaseType DatabaseType
        {
            get { return DatabaseType.Odometer; }
        }
        public override string ExportName
        {
            get { return "Milestone"; }
        }

        public override string Extension { get { return ".odo"; } }

        public double DPP { get { return dpp; } }

        public void Config()
        {
            try
            {
                // Reads pulses per round and distance per round from the stored properties; a
                // missing key or a non-numeric value throws and falls through to the defaults
                // below.
                Config(System.Convert.ToInt32(GetProperties(ConfigurationKeyword.OdoPPR)), System.Convert.ToDouble(GetProperties(ConfigurationKeyword.OdoDPR))
                );
            }
            catch
            {
                // The fallback of 1 over 1,000,000 pulses gives DPP = 1e-6, which the warning
                // shows as 1e-6 × 1000 × 1000 = "1.00" mm/pulse, so the message treats distance as
                // kilometres.
                Config(1000000, 1);
                MessageBox.Show("Configuration Error in Odometer File.\r\n" + fileInfo.Name + "\r\n\r\nDefault Value is " + (DPP * 1000 * 1000).ToString("0.00") + " mm/pulse.", "Warning");
            }
        }
        public override void Config(System.Collections.Generic.Dictionary<string, string> prop)
        {
            // Unlike Config(), a missing key or a bad number here throws to the caller instead of
            // falling back.
            Config(System.Convert.ToInt32(prop[Core.Enum.ConfigurationKeyword.OdoPPR]), System.Convert.ToDouble(prop[Core.Enum.ConfigurationKeyword.OdoDPR]));
        }
        /// <summary>
        /// Configure the odometer setting
        /// </summary>
        /// <param name="PPR">Pulse per round</param>
        /// <param name="DPR">Distance per round</param>
        public void Config(int PPR, double DPR)
        {
            AddProperties("PPR", PPR.ToString());
            AddProperties("DPR", DPR.ToString());
            // The integer PPR is promoted to double, so 0.00212 / 5000 gives 4.24e-7 and is not
            // truncated; a PPR of 0 gives an infinite or NaN DPP.
            dpp = DPR / PPR;
        }

        /// <summary>
        /// substring[0] is the key and substring[1] the "pulse,speed" message.
        /// </summary>
        protected override void SetInitValue(string[] substring)
        { initValue = new Element(substring[0], substring[1]); }
        protected override bool SetElement(string[] substring)
        {
            try
            {
                // substring[0] is the record index, [1] the timestamp key and [2] the message; any
                // conversion or index failure returns false instead of throwing.
                Set(System.Convert.ToInt32(substring[0]), new Element(substring[1], substring[2]));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        protected override bool SetElement2(string line)
        {
            // The part after the first '|' must have exactly four comma fields: [1] is the key,
            // [2] the pulse and [3] the speed, which must be integer text. The header row whose
            // first field is "UniqueKey" and rows of any other length are skipped but still return
            // true, and a line without '|' throws.
            string[] substring = line.Split('|');
            string[] element = substring[1].Split(',');
            if (element.Length == 4 && element[0] != "UniqueKey")
                InsertSortBackward(new Element(System.Convert.ToInt64(element[1]), System.Convert.ToInt32(element[2]), System.Convert.ToInt32(element[3])));
            return true;
        }
        protected override void ConvertDatabase()
        {
        }

        protected override bool DatabaseExtraSetting()
        {
            // Config() must run first, because every distance call depends on DPP; the static
            // OdoDB then exposes this instance to every route element.
            Config();
            isReadOnly = true;
            Core.Route.Element.OdoDB = this;

            return true;
        }

        protected override void DatabaseExtraSetting2()
        {
            Core.Route.Element.OdoDB = this;
            isReadOnly = true;
            // Fixed 0.000001 / 1 = 1e-6 per pulse, the same DPP as the configuration fallback, set
            // without reading properties.
            Config(1, 0.000001);
        }

        protected override bool FileNotExisted()
        {
            return false;
        }

        public override void ClearExtraSetting() { }

        #region Distance Calculator
        /// <summary>
        /// 計算項目終點的距離
        /// </summary>
        /// <returns></returns>
        public double GetDistance()
        {
            // Pulses are cumulative, so e.g. first and last pulses of 1000 and 6000 with DPP
            // 4.24e-7 give 5000 × 4.24e-7 = 0.00212.
            if (this.Count > 0)
                return (((Devices.Odometer.Element)Get(Count - 1)).Pulse - ((Devices.Odometer.Element)Get(0)).Pulse) * DPP;
            else return 0;
        }
        /// <summary>
        /// 計算項目指定索引號碼的距離
        /// </summary>
        /// <param name="index">索引號碼</param>
        /// <returns></returns>
        public double GetDistance(int index)
        {
            // A negative index gives 0, and an index past the end is clamped to the last record.
            if (index < 0) return 0;
            if (index >= this.Count) index = this.Count - 1;
            return (((Devices.Odometer.Element)Get(index)).Pulse - ((Devices.Odometer.Element)Get(0)).Pulse) * DPP;
        }
        /// <summary>
        /// 計算項目指定鍵編的距離
        /// </summary>
        /// <param name="key">鍵編</param>
        /// <returns></returns>
        public double GetDistance(long key)
        {
            int begin = 0;
            return GetDistance(key, ref begin);
        }
        /// <summary>
        /// 計算項目指定鍵編的距離
        /// </summary>
        /// <param name="key">鍵編</param>
        /// <returns></returns>
        public double GetDistance(long key, ref int begin)
        {
            return GetDistance(key, ref begin, Count - 1);
        }
        /// <summary>
        /// 計算項目指定鍵編的距離
        /// </summary>
        /// <param name="key">鍵編</param>
        /// <returns></returns>
        public double GetDistance(long key, ref int begin, int end)
        {
            int tmpBegin = begin;
            // FindIndex's result of -1 maps to distance 0 and -2 to the distance at end; the last
            // index needs no interpolation.
            int index = FindIndex(key, ref begin, end);
            if (index == -1)
                return GetDistance(index);
            else if (index == -2)
                return GetDistance(end);
            else if (index == Count - 1) return GetDistance(index);
            Element element = (Element)Get(index);
            if (element == null) return 0;
            // Steps back while the record is later than the key, but never past the caller's
            // original begin; reaching that limit returns that record's distance without
            // interpolation.
            while (key < element.Key)
            {
                if (index > tmpBegin)
                {
                    index--;
                    element = (Element)Get(index);
                }
                else return GetDistance(index);
            }
            if (key == element.Key) return GetDistance(index);
            Element nextElement = (Element)Get(index + 1);


            // A key at or past the next record's key snaps to that record rather than
            // extrapolating.
            if (key >= nextElement.Key) return GetDistance(index + 1);

            double previousDistance = GetDistance(index);
            double nextDistance = GetDistance(index + 1);
            double deltaDistance = System.Math.Abs(nextDistance - previousDistance);
            // Interpolates linearly in time: keys 100 and 200 with distances 0.010 and 0.020 give
            // alpha 0.5 for key 150 and a result of 0.015.
            double alpha = (double)(key - element.Key) / (double)(nextElement.Key - element.Key);
            return previousDistance + deltaDistance * alpha;
        }

        public double GetDeltaDistance(long key1, long key2)
        {
            // Each key is searched from index 0 separately; the result is negative when key2 is
            // earlier than key1.
            double distance1 = GetDistance(key1);
            double distance2 = GetDistance(key2);
            if (distance1 != -1 && distance2 != -1)
                return distance2 - distance1;
            else return -1;
        }
        public double GetDeltaDistance(int index1, int index2)
        {
            double d1 = GetDistance(index1);
            double d2 = GetDistance(index2);
            if (d1 != -1 && d2 != -1)
                return d2 - d1;
            else return -1;
        }
        public double GetDeltaDistance()
        {
            // Distance of the last step, between the two newest records; -1 with fewer than two
            // records.
            if (Count > 1) return GetDeltaDistance(Count - 2, Count - 1);
            else return -1;
        }
        #endregion

        #region Time Calculator
        public double GetTime(int index)
        {
            // Keys are 100 ns ticks: × 1e-7 gives seconds and / 3600 gives hours since the first
            // record, e.g. 36,000,000,000 ticks give 1 hour.
            return (Get(index).Key - Get(0).Key) * System.Math.Pow(10, -7) / 60 / 60;
        }
        public double GetDeltaTime(int index1, int index2)
        {
            double t1 = GetTime(index1);
            double t2 = GetTime(index2);
            return t2 - t1;
        }
        #endregion

        public double GetVelocity(int index1, int index2)
        {
            double dDistance = GetDeltaDistance(index1, index2);
            double dTime = GetDeltaTime(index1, index2);
            // Distance per hour; equal timestamps give -1 rather than a division by zero.
            if (dDistance == -1) return -1;
            else if (dTime != 0) return (dDistance / dTime);
            else return -1;
        }

        public long GetPulse(int index)
        {
            // -1 marks an index outside the log, which includes every index of an empty log.
            if ((index < 0) || (index >= Count)) return -1;
            return ((Element)Get(index)).Pulse;
        }
        public long GetPulse()
        {
            return GetPulse(Count - 1);
        }

        public long GetDeltaPulse(int index)
        {
            // A previous record is needed, so index 0 gives -1; the result is the pulses gained
            // since the record before.
            if (index <= 0) return -1;
            if (index >= Count) return -1;
            return ((Element)Get(index)).Pulse - ((Element)Get(index - 1)).Pulse;
        }
        public long GetDeltaPulse()
        {
            return GetDeltaPulse(Count - 1);
        }

        public long GetStartTimestamp()
        {
            if (Count > 0)
                return Get(0).Key;
            else return -1;
        }
        public long GetStopTimestamp()
        {
            if (Count > 0)
                return Get(Count - 1).Key;
            else return -1;
        }
        /// <summary>
        /// 質測時指定路線段落的平均車速
        /// </summary>
        /// <param name="refDB">route資料庫</param>
        /// <param name="section">指定Route的樁號</param>
        /// <returns></returns>
        public double GetSpeedAvg(Core.Route.Database refDB, int section)
        {
            // The last section runs to the last odometer record.
            if (section > refDB.Count - 1) return 0;
            long key1 = refDB.Get(section).Key;
            long key2 = section + 1 < refDB.Count ? refDB.Get(section + 1).Key : GetStopTimestamp();
            return GetSpeedAvg(key1, key2);
        }

        public double GetSpeedAvg(double distance1, double distance2)
        {
            // FindIndex(double) gives -1 for a distance outside the log, and that -1 goes on to
            // GetSpeedAvg(int, int) unchanged.
            int index1 = FindIndex(distance1);
            int index2 = FindIndex(distance2);
            return GetSpeedAvg(index1, index2);
        }

        public double GetSpeedAvg(long keybegin, long keyend)
        {
            int index1 = FindIndex(keybegin, 0);
            int index2 = FindIndex(keyend, 0);
            return GetSpeedAvg(index1, index2);
        }

        public double GetSpeedAvg(int index1, int index2)
        {
            double speed = 0;
            // Averages the speeds of records index1+1 to index2, e.g. index1 2 and index2 5 sum
            // records 3, 4 and 5 and divide by 3; equal indexes give 0.
            for (int i = index1 + 1; i < index2 + 1; i++)
                speed += ((Core.Devices.Odometer.Element)Get(i)).Speed;
            if (index1 != index2)
                speed = speed / (index2 - index1);
            return speed;
        }
        #region GetKey()
        /// <summary>
        /// 從Odometer資料庫取得指定距離的數位
        /// </summary>
        /// <param name="distance">指定距離</param>
        /// <returns></returns>
        public long GetKey(double distance)
        {
            int index = FindIndex(distance);
            double prDis = GetDistance(index);
            double nrDis = GetDistance(index + 1);
            if (prDis <= distance && distance <= nrDis)
            {
                // E.g. records at distances 0.010 and 0.020 with keys 1000 and 2000: distance
                // 0.0125 gives deltaKey 1000 × 0.0025 / 0.010 = 250, so the key is 1250.
                double deltaDistance = distance - prDis;
                double range = nrDis - prDis;
                long prKey = Get(index).Key;
                long nrKey = Get(index + 1).Key;
                // Interpolates the timestamp linearly in distance between the two records
                // surrounding it; -1 when the distance is outside the recorded range. Records at
                // one distance (standing still) give the first of them.
                long deltaKey = range == 0 ? 0 : (long)((nrKey - prKey) * deltaDistance / range);
                return prKey + deltaKey;
            }
            else return -1;
        }
        #endregion
        public int FindIndex(double distance)
        {
            // Linear scan over consecutive pairs that returns the first i whose span holds the
            // distance; a distance on a shared boundary matches the earlier pair, and fewer than
            // two records give -1.
            for (int i = 0; i < Count - 1; i++)
            {
                double dis1 = GetDistance(i);
                double dis2 = GetDistance(i + 1);
                if (dis1 <= distance && distance <= dis2)
                {
                    return i;
                }
            }
            return -1;
        }

        public double GetSpeed(int index)
        {
            // -1 (no record found) gives speed 0.
            if (index == -1)
                return 0;
            else
                return (double)((Element)Get(index)).Speed;
        }

        public double GetSpeed(long key, ref int begin)
        {
            return GetSpeed(key, ref begin, Count - 1);
        }

        public double GetSpeed(long key, ref int begin, int end)
        {
            int index = FindIndex(key, ref begin, end);
            // Unlike GetDistance, -1 here gives the first record's speed, and there is no backward
            // walk or exact-key check before interpolating.
            if (index == -1)
                return GetSpeed(0);
            else if (index == -2)
                return GetSpeed(end);
            else if (index == Count - 1) return GetSpeed(index);

            Element element = (Element)Get(index);
            Element nextElement = (Element)Get(index + 1);

            double previousSpeed = GetSpeed(index);
            double nextSpeed = GetSpeed(index + 1);
            double deltaSpeed = nextSpeed - previousSpeed;
            // The same time-based alpha as GetDistance: a key halfway between two records gives
            // the mean of their speeds.
            double alpha = (double)(key - element.Key) / (double)(nextElement.Key - element.Key);
            return previousSpeed + deltaSpeed * alpha;
        }

        public override bool CanPlayback 
        { 
            get { return true; } 
        }
        protected override void NewPlaybackView(AbTrack2 track, BackgroundWorker background)
        {
            // A new route map for each playback; the route is drawn only when the survey has a
            // route database, and ShowPlaybackData checks the same condition.
            playbackView = new Core.Route.Map();
            playbackView.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            if (track.SurveyDatabase.RouteDB != null)
                ((Core.Route.Map)playbackView).DrawRoute(track.SurveyDatabase.RouteDB, this);
        }

        protected override void ShowPlaybackData(AbTrack2 track, int index, long key)
        {
            if (track.SurveyDatabase.RouteDB != null)
            {
                // Progress = current distance / total surveyed distance, e.g. 0.5 of 2.0 gives
                // 0.25; an index takes priority over a key, and with both -1 the progress is 0.
                double total = track.SurveyDatabase.RouteDB.SurveyDistanceAll(this);
                double current = 0;
                if (index != -1) current = GetDistance(index);
                else if (key != -1) current = GetDistance(key);
                double process = (current) / total;
                ((Core.Route.Map)playbackView).ShowCurrent(process);
            }
        }
    }
}
