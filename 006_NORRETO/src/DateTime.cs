/*
 * Formats, parses and compares System.DateTime values and builds short relative-time text.
 * TimeSpend, TimeLeft, TimeExpired and When measure a span against the current clock, and
 * ToString(TimeSpan) then picks a single unit for it. The date and time formatters write text that
 * FromString reads back. RemoveTimeString and When(string) treat FromString's year-1 midnight
 * result as no date found.
 */
using System;
using System.Linq;

namespace NORRETO
{
    public class DateTime
    {
        /// <summary>
        /// Both sets are used twice: String.Contains decides whether a field is a date or a time,
        /// and Split breaks it into numbers.
        /// </summary>
        private static char[] dateDelimiters = { '-', '/' };
        private static char[] timeDelimiters = { 'h', 'm', 's', ':' };

        public static System.DateTime Default
        {
            get { return new System.DateTime(1, 1, 1); }
        }

        public static string TimeSpend(System.DateTime begin) 
        {
            TimeSpan t = System.DateTime.Now.Subtract(begin);
            return ToString(t);
        }

        public static string TimeLeft(System.DateTime begin)
        {
            // A past target gives a negative span, so it is measured again the other way round and
            // " ago" is appended. Two hours back gives "2 hours ago".
            TimeSpan t = begin.Subtract(System.DateTime.Now);
            bool past = false;
            if (t.TotalMilliseconds < 0) 
            {
                t = System.DateTime.Now.Subtract(begin);
                past = true;
            }
            return ToString(t) + (past?" ago":"");
        }
        public static string TimeExpired(System.DateTime expireDate)
        {
            // The same-day test runs first, so an expiry earlier today still reads "Today". Any
            // earlier moment gives an empty string, and a later one gives the span until then.
            if (IsDateASameDateB(expireDate, System.DateTime.Now)) return "Today";
            else if (IsDateTimeABeforeTimeB(expireDate, System.DateTime.Now)) return "";
            else
            {
                TimeSpan expire = expireDate.Subtract(System.DateTime.Now);
                return ToString(expire);
            }
        }

        public static string ToString(TimeSpan t)
        {
            // Units are tried largest first and only the whole count of that unit is shown: 90
            // minutes gives "1 hours" and 45 seconds gives "45 seconds".
            if (t.TotalDays > 1) return t.Days.ToString() + " days";
            else if (t.TotalHours >= 1) return t.Hours.ToString() + " hours";
            else if (t.Minutes >= 1) return t.Minutes.ToString() + " minutes";
            else return t.Seconds.ToString() + " seconds";
        }
        public static string ToMonthString(System.DateTime dt)
        {
            return dt.Year.ToString("0000") + "-" + dt.Month.ToString("00");
        }
        public static string ToDateString(System.DateTime dt)
        {
            return dt.Year.ToString("0000") + "-" + dt.Month.ToString("00") + "-" + dt.Day.ToString("00");
        }
        public static string ToTimeString(System.DateTime dt)
        {
            return dt.Hour.ToString("00") + "h" + dt.Minute.ToString("00") + "m" + dt.Second.ToString("00") + "s";
        }
        public static string ToString()
        {
            return ToString(System.DateTime.Now);
        }
        public static string ToString(System.DateTime dt)
        {
            // The single space is the field separator FromString splits on, so for years up to
            // 2500 the output parses back to the same second.
            return ToDateString(dt) + " " + ToTimeString(dt);
        }
        /// <summary>
        /// Reads space-separated date and time fields. A field that does not parse is skipped, so
        /// "2024-03-05 10h30m00s Highway1.rosy" keeps its date and time. An out-of-range part
        /// returns Default instead of throwing.
        /// </summary>
        public static System.DateTime FromString(string text)
        {
            try
            {
                // Fields are read in order, and a later date or time field overwrites an earlier
                // one. Parts never found keep year 1, January 1, midnight.
                string[] dataset = text.Split(' ');
                int year = 1, month = 1, day = 1, hour = 0, minute = 0, second = 0;
                foreach (string field in dataset) try
                {
                    if (String.Contains(field,dateDelimiters))
                    {
                        string[] date = field.Split(dateDelimiters);
                        if (date.Length >= 3) 
                        {
                            // A "-" means year-month-day. With "/" only, the third part is the
                            // year and it picks the order: above 2500 the field is day/month/year,
                            // otherwise month/day/year. Example: "05/03/2567" gives day 5, month 3
                            // and year 2567, which is reduced to 2024 below.
                            if (field.Contains('-'))
                            {
                                // Parts are stored one by one, so in "12-xx-05" year 12 is kept
                                // even though the month throws and the rest of the field is
                                // abandoned.
                                year = Convert.ToInt32(date[0]);
                                month = Convert.ToInt32(date[1]);
                                day = Convert.ToInt32(date[2]);
                            }
                            else
                            {
                                year = Convert.ToInt32(date[2]);
                                if (year > 2500)
                                {
                                    month = Convert.ToInt32(date[1]);
                                    day = Convert.ToInt32(date[0]);
                                }
                                else
                                {
                                    month = Convert.ToInt32(date[0]);
                                    day = Convert.ToInt32(date[1]);
                                }
                            }
                            if (year > 2500) year -= 543;
                        }
                    }
                    else if (String.Contains(field, timeDelimiters))
                    {
                        // "10h30m00s" splits into "10", "30", "00" and an empty tail, so at least
                        // three parts are needed. "10:30:00" also works, while "10:30" is skipped.
                        string[] time = field.Split(timeDelimiters);
                        if (time.Length >= 3)
                        {
                            // All three parts are converted before any is stored, so one bad part
                            // leaves the earlier time untouched.
                            int h = Convert.ToInt32(time[0]), m = Convert.ToInt32(time[1]), sec = Convert.ToInt32(time[2]);
                            hour = h; minute = m; second = sec;
                        }
                    }
                }
                catch { }
                return new System.DateTime(year, month, day, hour, minute, second);
            }
            catch { }
            return Default;
        }
        public static string RemoveTimeString(string text)
        {
            string[] words = text.Split(' ');
            string newStr = "";
            for (int c = 0; c < words.Length; c++)
            {
                // A word stays only when it parses to the year-1 midnight value, meaning it holds
                // no readable date or time. Every kept word, the last one too, gets a trailing
                // space.
                if (FromString(words[c]).Equals(new System.DateTime(1, 1, 1, 0, 0, 0))) newStr += words[c] + " ";
            }
            return newStr;
        }
        public static string When(System.DateTime begin)
        {
            if (begin.Equals(new System.DateTime(1, 1, 1, 0, 0, 0))) return "Unknown";
            else return TimeSpend(begin)+" ago";
        }
        public static string When(string begin)
        {
            return When(FromString(begin));
        }
        public static System.DateTime TodayLastweek(System.DateTime today, DayOfWeek dayOfWeek)
        {
            // Walks back one day at a time from today's date. The result is the latest matching
            // weekday on or before today, at midnight, at most six steps back.
            System.DateTime stepper = today.Date;
            while (stepper.DayOfWeek != dayOfWeek) stepper = stepper.AddDays(-1);
            return stepper;
        }
        public static System.DateTime TodayNextMonth(System.DateTime today)
        {
            return TodayNextMonth(today,1);
        }
        /// <summary>
        /// Adds the month step until the date is strictly after today. Each step counts from the
        /// given date, so its day of month comes back after a shorter month. A step of zero or a
        /// negative step never ends when the date starts on or before today.
        /// </summary>
        public static System.DateTime TodayNextMonth(System.DateTime today,int month)
        {
            System.DateTime stepper = today.Date;
            int steps = 0;
            while (!IsDateABeforeB(System.DateTime.Today, stepper)) stepper = today.Date.AddMonths(++steps * month);
            return stepper;
        }
        /// <summary>
        /// Compares calendar days only, ignoring the time of day; the IsDateTime pair below
        /// compares the full value down to the tick.
        /// </summary>
        public static bool IsDateABeforeB(System.DateTime a, System.DateTime b)
        {
            if (a.Date.CompareTo(b.Date) < 0) return true;
            else return false;
        }
        public static bool IsDateASameDateB(System.DateTime a, System.DateTime b)
        {
            if (a.Date.CompareTo(b.Date) == 0) return true;
            else return false;
        }
        public static bool IsDateTimeABeforeTimeB(System.DateTime a, System.DateTime b)
        {
            if (a.CompareTo(b) < 0) return true;
            else return false;
        }
        public static bool IsDateTimeASameDateTimeB(System.DateTime a, System.DateTime b)
        {
            if (a.CompareTo(b) == 0) return true;
            else return false;
        }
        public static string Month(System.DateTime a)
        {
            switch (a.Month)
            {
                case 1: return "January";
                case 2: return "Febuary";
                case 3: return "March";
                case 4: return "April";
                case 5: return "May";
                case 6: return "June";
                case 7: return "July";
                case 8: return "August";
                case 9: return "September";
                case 10: return "October";
                case 11: return "November";
                case 12: return "December";
                default: return "";
            }
        }
        public static string ShortMonth(System.DateTime a)
        {
            switch (a.Month)
            {
                case 1: return "Jan";
                case 2: return "Feb";
                case 3: return "Mar";
                case 4: return "Apr";
                case 5: return "May";
                case 6: return "Jun";
                case 7: return "Jul";
                case 8: return "Aug";
                case 9: return "Sep";
                case 10: return "Oct";
                case 11: return "Nov";
                case 12: return "Dec";
                default: return "";
            }
        }
    }
}
