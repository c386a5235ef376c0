/*
 * Stores one value as a string message under a long key. When no key is given, the current time in
 * ticks is used. Numbers are stored through ToString and read back by GetDouble. Composing and
 * exporting both return the stored message unchanged.
 */
using System;

namespace Core.Data
{
    public class Element : AbElement
    {
        public override string ComposeMessage()
        {
            return message;
        }

        public override void DecomposeMessage()
        {
        }

        /// <summary>
        /// Export message to String.
        /// </summary>
        /// <param name="objects">Objects to be exported.</param>
        /// <returns>String of exported value</returns>
        public override string ExportString(object[] objects)
        {
            return message;
        }

        public Element(string value)
        {
            message = value;
            // The default key is the construction time in ticks, which are 100-nanosecond units.
            key = DateTime.Now.Ticks;
        }

        public Element(double value)
        {
            // The double is stored as text and is only turned back into a number on demand by
            // GetDouble.
            message = value.ToString();
            key = DateTime.Now.Ticks;
        }

        public Element(Int64 key, string value)
        {
            message = value;
            this.key = key;
        }

        public string GetString()
        {
            return message;
        }

        public Element(Int64 key, double value)
        {
            message = value.ToString();
            this.key = key;
        }

        public double GetDouble()
        {
            try
            {
                return Convert.ToDouble(message);
            }
            catch
            {
                return 0;
            }
        }
    }
}
