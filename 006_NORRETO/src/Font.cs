/*
 * Makes new fonts from an existing one. The style helpers keep family and size and set a single
 * style, while the size helpers keep family and style. Every call returns a separate Font object
 * and leaves the input as it was.
 */
using System.Drawing;

namespace NORRETO
{
    public class Font
    {
        public static System.Drawing.Font Bold(System.Drawing.Font font)
        {
            // The style replaces the old one rather than adding to it, so a bold italic input
            // comes back only bold. The same holds for Italic, Regular, Strikeout and Underline.
            return new System.Drawing.Font(font.FontFamily, font.Size, FontStyle.Bold);
        }
        public static System.Drawing.Font Italic(System.Drawing.Font font)
        {
            return new System.Drawing.Font(font.FontFamily, font.Size, FontStyle.Italic);
        }
        public static System.Drawing.Font Regular(System.Drawing.Font font)
        {
            return new System.Drawing.Font(font.FontFamily, font.Size, FontStyle.Regular);
        }
        public static System.Drawing.Font Strikeout(System.Drawing.Font font)
        {
            return new System.Drawing.Font(font.FontFamily, font.Size, FontStyle.Strikeout);
        }
        public static System.Drawing.Font Underline(System.Drawing.Font font)
        {
            return new System.Drawing.Font(font.FontFamily, font.Size, FontStyle.Underline);
        }
        public static System.Drawing.Font SizeBigger(System.Drawing.Font font)
        {
            return Size(font,font.Size*2);
        }
        public static System.Drawing.Font SizeSmaller(System.Drawing.Font font)
        {
            return Size(font, font.Size / 2);
        }


        public static System.Drawing.Font Size(System.Drawing.Font font,float size)
        {
            return new System.Drawing.Font(font.FontFamily, size, font.Style);
        }
    }
}
