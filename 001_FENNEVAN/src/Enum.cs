/*
 * Enumerations for repeat units, frequencies and satisfaction ratings, with conversions to and
 * from strings, integers and per-day rates. String parsing tries an exact name match, then the
 * name with spaces removed, and falls back to the lowest value. ToFrequency(double) inverts
 * ConvertFrequency by picking the nearest daily rate.
 */
using System;

namespace FENNEVAN
{
    public class Enum
    {
        public enum Repeat
        {
            Day = 1,
            Week = 2,
            Month = 3,
            Year = 4
        }

        public enum Frequency
        {
            Never,
            OnceAYear,
            TwiceAYear,
            EveryThreeMonths,
            EveryMonth,
            EveryWeek,
            EveryCoupleDays,
            EveryDay,
            WorkingDays,
            Weekend,
        }

        public enum Satisfaction
        {
            VeryPoor = 1,
            Poor = 2,
            Fair = 3,
            Good = 4,
            VeryGood = 5
        }
        // take in a string and convert to satisfaction
        public static Satisfaction ToSatisfaction(string text)
        {
            foreach  (Satisfaction sat in System.Enum.GetValues(typeof(Satisfaction)))
            {
                if (sat.ToString().Equals(text))
                    return sat;
            }

            // The second pass lets display text with spaces, such as "Very Good", match VeryGood.
            // Matching is case-sensitive, and unmatched text returns VeryPoor.
            foreach (Satisfaction sat in System.Enum.GetValues(typeof(Satisfaction)))
                if (sat.ToString().Equals(text.Replace(" ", "")))
                    return sat;

            return Satisfaction.VeryPoor;
        }

        /// <summary>
        /// Maps 1 to 5 onto the rating with that number; any other integer falls back to VeryPoor.
        /// </summary>
        public static Satisfaction ToSatisfaction(int text)
        {
            foreach (Satisfaction sat in System.Enum.GetValues(typeof(Satisfaction)))
            {
                if ((int)sat == text)
                    return sat;
            }

            return Satisfaction.VeryPoor;
        }

        public static double ConvertFrequency(Frequency f)
        {
            // Rates are occurrences per day. EveryCoupleDays is taken as three times a week and
            // EveryThreeMonths as four times a year.
            switch (f)
            {
                case Frequency.Never: return 0; 
                case Frequency.OnceAYear: return 1d / 365;
                case Frequency.TwiceAYear: return 2d / 365;
                case Frequency.EveryThreeMonths: return 4d / 365;
                case Frequency.EveryMonth: return 1d / 30;
                case Frequency.EveryWeek: return 1d / 7;
                case Frequency.EveryCoupleDays: return 3d / 7;
                case Frequency.WorkingDays: return 5d / 7;
                case Frequency.Weekend: return 2d / 7;
                case Frequency.EveryDay: return 1;
                default: return 0;
            }
        }
        // take in a string and convert to its rate per day
        public static double ConvertFrequency(string text)
        {
            Frequency f = ToFrequency(text);
            return ConvertFrequency(f);
        }
        // take in a string and convert to Frequency
        public static Frequency ToFrequency(string text)
        {
            foreach (Frequency f in System.Enum.GetValues(typeof(Frequency)))
            {
                if (f.ToString().Equals(text))
                    return f;
            }

            foreach (Frequency f in System.Enum.GetValues(typeof(Frequency)))
                if (f.ToString().Equals(text.Replace(" ", "")))
                    return f;

            // Unknown text counts as Never, which ConvertFrequency turns into a rate of 0.
            return Frequency.Never;
        }

        public static Frequency ToFrequency(double value)
        {
            if (value >= 1)
                return Frequency.EveryDay;
            if (value <= 0)
                return Frequency.Never;

            double diff = 1;
            Frequency minF = Frequency.Never;

            // Picks the frequency whose daily rate is nearest. diff starts at 1, so for any value
            // in (0,1) Never already qualifies, and ties keep the earlier member. For 0.3, Weekend
            // (0.2857) is closest and wins over EveryCoupleDays (0.4286).
            foreach (Frequency f in System.Enum.GetValues(typeof(Frequency)))
            {
                double d = Math.Abs(ConvertFrequency(f)- value);
                if (d < diff)
                {
                    diff = d;
                    minF = f;
                }

            }

            return minF;
        }
    }
}
