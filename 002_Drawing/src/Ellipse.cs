/*
 * Fills solid-color ellipses onto bitmaps, either an existing one or a new one sized to the
 * ellipse. The integer overloads convert to floats and end in the PointF version, which draws
 * through its own Graphics.
 */
using System.Drawing;

namespace Drawing
{
    public class Ellipse : Default
    {
        public static void Fill(Bitmap b, PointF center, SizeF size, Color c)
        {
            Graphics g = Graphics.FromImage(b);
            try
            {
                g.FillEllipse(new SolidBrush(c), Rectangles.NewF(center, size));
            }
            catch { }
            g.Dispose();
        }

        public static void Fill(Bitmap b, Point center, Size size, Color c)
        {
            Fill(b, Points.NewF(center), Sizes.NewF(size), c);
        }

        public static Bitmap Fill(Point center, Size size, Color c)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            Fill(bmp, center, size, c);
            return bmp;
        }
        public static Bitmap Fill(Size size, Color c)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            // Integer division picks the center, so a 5x7 size gives (2,3).
            Point center = new Point(bmp.Width/2,bmp.Height/2);
            Fill(bmp, center, size, c);
            return bmp;
        }
    }
}
