/*
 * One longitudinal-profile record: a key, a lane value and an array of profile values. The message
 * is the lane followed by the profile values, comma-separated; the constructors fill the fields
 * from numbers, from a message or from a row of named columns. Every SetLane call updates the
 * static Max and Min, shared by all instances, which track lane values only and go back to their
 * start values only through Reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Devices.GPS;
using NORRETO;

namespace Core.LongitudinalProfile
{
    /// <summary>
    /// 縱斷面輪廓數值
    /// </summary>
    public class Element : Data.AbElement
    {
        public Element(long key, double lane)
        {
            this.key = key;
            SetLane(lane);

            profile = new double[0];
            ComposeMessage();
        }
        /// <summary>
        /// Copies value element by element, so later changes to the caller's array do not reach
        /// profile; the message is not composed here.
        /// </summary>
        public Element(long key, double lane, double[] value)
        {
            this.key = key;
            SetLane(lane);

            profile = new double[value.Length];
            for (int i = 0; i < value.Length; i++)
                profile[i] = value[i];
        }
        public Element(string key, string text)
        {
            // The key arrives as text and is converted through NORRETO.String.Numeric, so the
            // fractional part is truncated by the cast to long.
            this.key = (long)NORRETO.String.Numeric(key);
            this.message = text;
            DecomposeMessage();
        }

        /// <summary>
        /// indexes maps column name to position in value: "Lane Profile" becomes the lane and every
        /// other column fills profile in the order indexes.Keys yields them, e.g. {"Lane
        /// Profile":0, "A":2, "B":3} gives lane value[0] and profile {value[2], value[3]}.
        /// </summary>
        public Element(long key, string[] value, Dictionary<string, int> indexes)
        {
            this.key = key;
            if (indexes.Keys.Contains("Lane Profile"))
                profile = new double[indexes.Count - 1];
            else
                profile = new double[indexes.Count];
            int i = 0;
            foreach (string index in indexes.Keys)
            {
                if (index == "Lane Profile")
                    SetLane(NORRETO.String.Numeric(value[indexes[index]]));
                else
                {
                    profile[i] = NORRETO.String.Numeric(value[indexes[index]]);
                    i++;
                }
            }
        }

        /// <summary>
        /// Starts far below any real lane so that the first SetLane replaces it; min does the same
        /// from above.
        /// </summary>
        private static double max = -999999999999.0;
        /// <summary>
        /// 最大值
        /// </summary>
        public static double Max { get { return max; } }
        private static double min = 999999999999.0;
        /// <summary>
        /// 最小值
        /// </summary>
        public static double Min { get { return min; } }

        /// <summary>
        /// 重置最大及最小值
        /// </summary>
        public static void Reset()
        { max = -999999999999.0; min = 999999999999.0; }

        private double lane;
        /// <summary>
        /// 車道
        /// </summary>
        public double Lane
        {
            get { return lane; }
        }
        /// <summary>
        /// 取得文字訊息表頭
        /// </summary>
        /// <returns></returns>
        protected override string MessageHeader()
        {
            // A null profile (from an empty message) gives a fixed five-profile header; otherwise
            // one column per value, named "Profile0", "Profile1" and so on.
            if (profile == null)
                return "Lane Profile,Profile 1,Profile 2,Profile 3,Profile 4,Profile 5";
            else
            {
                string ret = "Lane Profile";
                for (int i = 0; i < profile.Length; i++)
                    ret += ",Profile" + i;
                return ret;
            }
        }
        public override string ExportHeader()
        {
            return "Before,After,Different";
        }
        /// <summary>
        /// 車道最大數值
        /// </summary>
        /// <returns></returns>
        public double Maximum()
        {
            double a = lane;
            // An element decoded from an empty message has no profile.
            if (profile != null)
                foreach (double b in profile)
                    if (b > a) a = b;
            return a;
        }

        private double[] profile = null;
        /// <summary>
        /// 輪跡陣列
        /// </summary>
        public double[] Profile { get { return profile; } }
        /// <summary>
        /// 設定車道數值
        /// </summary>
        /// <param name="value"></param>
        private void SetLane(double value)
        {
            this.lane = value;

            if (lane > max) max = lane;
            if (lane < min) min = lane;
        }

        /// <summary>
        /// 儲存文字訊息編碼
        /// </summary>
        /// <returns></returns>
        public override string ComposeMessage()
        {
            // E.g. lane 1.5 and profile {2, 3} give "1.5,2,3"; an empty profile gives the lane
            // alone.
            message = lane.ToString();
            for (int i = 0; profile != null && i < profile.Length; i++)
                message = message + "," + profile[i];
            return message;
        }
        /// <summary>
        /// 解碼文字訊息
        /// </summary>
        public override void DecomposeMessage()
        {
            // An empty message gives lane 0 and no profile and, unlike the other branch, does not
            // go through SetLane, so Max and Min stay unchanged.
            if (message == "")
            {
                lane = 0;
                profile = null;
            }
            else
            {
                string[] value = message.Split(',');
                SetLane(NORRETO.String.Numeric(value[0]));

                // Every field after the first is a profile value, so "1.5,2,3" gives profile {2,
                // 3}.
                profile = new double[value.Length - 1];
                for (int i = 0; i < profile.Length; i++)
                    profile[i] = NORRETO.String.Numeric(value[i + 1]);
            }
        }
    }
}
