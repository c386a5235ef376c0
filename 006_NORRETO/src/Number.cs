/*
 * Formats numbers as text: doubles with two decimals, and integers as English ordinals such as
 * 22nd and 113th.
 */
using System;
using System.Windows.Forms;

namespace NORRETO
{
    public class Number
    {
        public static string ToCommaString(double val)
        {
            // Grouping applies only above 999 in magnitude, using current-culture separators:
            // 1234.5 gives "1,234.50" and 12.3 gives "12.30".
            return val.ToString((Math.Abs(val) > 999 ? "0,00" : "")+"0.00");
        }
        public static string ToNumericalString(int val)
        {
            if (val % 100 >= 11 && val % 100 <= 13) return val.ToString() + "th";
            switch (val % 10)
            {
                case 1: return val.ToString() + "st";
                case 2: return val.ToString() + "nd";
                case 3: return val.ToString() + "rd";
                default: return val.ToString() + "th";
            }
        }
    }
}
