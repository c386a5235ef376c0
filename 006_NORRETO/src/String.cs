/*
 * Static text helpers for spacing and capitalising words, parsing numbers and booleans with
 * fallback values, splitting, repeated replacement, and small formatting jobs. The numeric parsers
 * read with the current culture and return 0 on failure, so isNumeric is what tells a failed parse
 * from a real zero.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;

namespace NORRETO
{
    public static class String
    {
        #region Syntax String
        /// <summary>
        /// Regular Expression string matching a lower case letter
        /// </summary>
        private const string LOWER_CASE_PATTERN = "[a-z]";
        private const string NUM_PATTERN = "[0-9]+";
        /// <summary>
        /// Regular Expression for checking a string holds a lower case letter
        /// </summary>
        private static readonly Regex Lower_Case_Regex = new Regex(LOWER_CASE_PATTERN);
        #endregion
        #region Insert space in string

        /// <summary>
        /// Insert spaces into a string before all capital letters
        /// </summary>
        /// <param name="text">the text to insert space into</param>
        /// <returns>the new string which contained spaces</returns>
        public static string InsertSpace(string text)
        {
            // Text without a lower-case letter comes back unchanged. Otherwise a space goes before
            // every character after the first that is not a-z, including digits and spaces, and
            // i++ steps over the inserted space. Example: "MyFormName" becomes "My Form Name".
            if (Lower_Case_Regex.IsMatch(text))
            {
                for (int i = 1; i < text.Length; i++)
                {
                    if (!Lower_Case_Regex.IsMatch(text[i].ToString()))
                    {
                        text = text.Insert(i, " ");
                        i++;
                    }
                }
            }
            return text;
        }
        #endregion
        #region Convert string to capital first letter
        public static string FistCapital(string text)
        {
            string[] tokens = text.Split(' ');
            string first = "";
            // Runs of spaces collapse and each word gets one trailing space, so "hELLO  world"
            // becomes "Hello World ".
            for (int c = 0; c < tokens.Length; c++) if (tokens[c] != "") first += tokens[c].ToUpper()[0] + tokens[c].ToLower().Substring(1) + " ";
            return first;
        }
        #endregion

        #region Valid numeric
        public static bool isNumeric(string val)
        {
            return isNumeric(val, NumberStyles.Any);
        }
        
        public static bool isNumeric(string val, NumberStyles NumberStyle)
        {
            double result;
            return double.TryParse(val, NumberStyle,
                CultureInfo.CurrentCulture, out result);
        }
        
        #endregion
        #region convert string to real number

        public static double Numeric(string val)
        {
            return Numeric(val, NumberStyles.Any);
        }
        
        public static double Numeric(string val, NumberStyles NumberStyle)
        {
            double result;
             // On failure TryParse sets result to 0, and that value is returned.
             double.TryParse(val, NumberStyle,
                CultureInfo.CurrentCulture, out result);
             return result;
        }
        
        #endregion
        public static int ToInt(string val)
        {
            // The cast drops the fraction toward zero: "3.9" gives 3 and "-3.9" gives -3.
            return (int)Numeric(val);
        }
        #region bool
        public static bool Bool(string val)
        {
            bool output;
            // Only "true" or "false" parse, in any letter case and with surrounding white space;
            // anything else gives false.
            if (bool.TryParse(val, out output)) return output;
            return false;
        }
        #endregion
        #region split
        public static string[] SplitAt(string text, char a)
        {
            // Splits at the first match only, so "a=b=c" gives "a" and "b=c". Without the
            // character, the single slot holds null.
            int found = text.IndexOf(a);
            if (found != -1)
            {
                string[] output = new string[2];
                output[0] = text.Substring(0, found);
                output[1] = text.Substring(found + 1);
                return output;
            }
            else return new string[1];
        }
        public static bool Contains(string text,char[] cha)
        {
            // Any one character is enough. An empty array gives false here, while ContainsAll
            // gives true for it.
            foreach (var a in cha)
            {
                if (text.Contains(a)) return true;
            }
            return false;
        }
        public static bool ContainsAll(string text, char[] cha)
        {
            foreach (var a in cha)
            {
                if (!text.Contains(a)) return false;
            }
            return true;
        }
        #endregion
        public static string Replace(string text, string oldChar, string newChar)
        {
            string old = text;
            // Replacing repeats until nothing changes, so pairs formed by an earlier replacement
            // are caught too. With "  " to " ", four spaces end as one.
            do
            {
                old = text;
                text = old.Replace(oldChar, newChar);
            } while (old != text);
            return text;
        }
        #region Special NORRETO.String Member forums

        public static string CopyRight { get { return "©"; } }
        public static string Registered { get { return "®"; } }
        public static string Treadmark { get { return "™"; } }

        public static string SquareRoot { get { return "√"; } }

        public static string RemoveSpaceAround(string text, char c)
        {
            // Spaces after c are removed first, then spaces before it, and each pass repeats until
            // the text is stable. Example: "a  ,  b" with ',' gives "a,b".
            string answer = text;
            string answer2 = answer.Replace(c.ToString() + " ", c.ToString());
            while (answer != answer2)
            {
                answer = answer2;
                answer2 = answer.Replace(c.ToString() + " ", c.ToString());
            }
            answer2 = answer.Replace(" " + c.ToString(), c.ToString());
            while (answer != answer2)
            {
                answer = answer2;
                answer2 = answer.Replace(" " + c.ToString(), c.ToString());
            }
            return answer2;
        }

        private static readonly Regex AllNumRegx = new Regex(NUM_PATTERN);

        public static string RemoveNumber(string text)
        {
            // Removes digits one value at a time and stops once none is left, so "a1b22" gives
            // "ab".
            for (int c = 0; AllNumRegx.IsMatch(text) && c < 10; c++)
            {
                text = text.Replace(c.ToString(), "");
            }
            return text;
        }
        public static string ToCSV(CheckBox[] checkbox)
        {
            // Every checked label is added with a leading comma. Dropping "$$$," removes the first
            // comma, and dropping "$$$" covers the case where nothing is checked, giving an empty
            // string. Checked "Red" and "Blue" give "Red,Blue".
            string csv="$$$";
            for(int c=0;c<checkbox.Length ;c++) if (checkbox[c].Checked ) csv += ","+checkbox[c].Text;
            csv = csv.Replace("$$$,", "");
            csv = csv.Replace("$$$", "");
            return csv;
        }
        public static string NewLineEvery(string text, int number)
        {
            string answer="";
            // Each chunk of up to number characters, the last one included, ends in CRLF: "abcde"
            // with 2 gives "ab", "cd" and "e" on their own lines.
            for (int c = 0; c < text.Length; answer += "\r\n")
            {
                for (int d = 0; d < number && c < text.Length; c++,d++)
                    answer += text[c];
            }
            return answer;
        }
        public static int CountChar(string text, char c)
        {
            int count = 0;
            for(int d=0;d<text.Length ;d++)
            {
                if (text[d].Equals(c)) count++;
            }
            return count;
        }
        #endregion
    }
}
