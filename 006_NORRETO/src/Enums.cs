/*
 * Turns a name back into a RotateFlipType, Keys or FontStyle value by comparing it with the
 * ToString text of each enum member. The match is exact and case-sensitive, and no match gives
 * RotateNoneFlipNone, Keys.None or Regular.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace NORRETO
{
    public class Enums
    {
        public static RotateFlipType RotateFlipType(string message)
        {
            foreach (RotateFlipType type in Enum.GetValues(typeof(RotateFlipType)))
            {
                if (message.Equals(type.ToString())) return type;
            }
            return System.Drawing.RotateFlipType.RotateNoneFlipNone;
        }

        public static Keys Keys(string message)
        {
            foreach (Keys key in Enum.GetValues(typeof(Keys)))
            {
                if (message.Equals(key.ToString())) return key;
            }
            return System.Windows.Forms.Keys.None;
        }
        public static FontStyle FontStyle(string message)
        {
            // A combined name such as "Bold, Italic" matches no single member and so gives
            // Regular.
            foreach (FontStyle style in Enum.GetValues(typeof(FontStyle)))
            {
                if (message.Equals(style.ToString())) return style;
            }
            return System.Drawing.FontStyle.Regular;
        }
    }
}
