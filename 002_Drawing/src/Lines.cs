/*
 * Draws straight lines on a bitmap, optionally with filled ellipse markers at both ends and a text
 * label. The DrawHorizontal and DrawVertical overloads fill in defaults (full width or height,
 * markers on, empty text) and end in the float forms, which pass to Draw, as do DrawWithArrow,
 * DrawWOArrow and DrawScale. Draw renders the line, then the markers through Ellipse.Fill, then
 * the text, so each later part sits on top.
 */
using System.Drawing;

namespace Drawing
{
    public class Lines : Default
    {
        public static void DrawHorizontal(Bitmap bg, int posy, int xstart, int xstop, float length, Color c)
        {
            // The length becomes the label through the default float-to-string conversion, so 2.5
            // shows as "2.5", unlike DrawVertical's fixed two decimals.
            DrawHorizontal(bg, posy, xstart, xstop, c, true, length + "");
        }

        public static void DrawHorizontal(Bitmap bg, int posy, Color c)
        {
            DrawHorizontal(bg, posy, 0, bg.Width, c);
        }

        public static void DrawHorizontal(Bitmap bg, int posy, Pen c)
        {
            // Only the pen's color is used, and its width and style are dropped.
            DrawHorizontal(bg, posy, 0, bg.Width, c.Color);
        }

        public static void DrawHorizontal(Bitmap bg, int posy, Color c, float length)
        {
            DrawHorizontal(bg, posy, 0, bg.Width, c, true, length + "");
        }

        public static void DrawHorizontal(Bitmap bg, int posy, int xstart, int xstop, Color c)
        {
            DrawHorizontal(bg, posy, xstart, xstop, c, true);
        }

        public static void DrawHorizontal(Bitmap bg, int posy, int xstart, int xstop, Color c, bool arrow)
        {
            DrawHorizontal(bg, posy, xstart, xstop, c, arrow, "");
        }

        public static void DrawHorizontal(Bitmap bg, float posy, float xstart, float xstop, Color c, bool arrow)
        {
            DrawHorizontal(bg, posy, xstart, xstop, c, arrow, "");
        }

        public static void DrawHorizontal(Bitmap bg, int posy, int xstart, int xstop, Color c, bool arrow, string text)
        {
            // Casting every coordinate to float selects the float overload; without the casts the
            // call would bind back to this int method and recurse.
            DrawHorizontal(bg, (float)posy, (float)xstart,(float) xstop, c, arrow, text);
        }

        public static void DrawHorizontal(Bitmap bg, float posy, float xstart, float xstop, Color c, bool arrow, string text)
        {
            // Horizontal lines pass a 0x0 marker size, so their end markers are zero-size
            // ellipses.
            Draw(bg,new PointF(xstart,posy),new PointF(xstop,posy),new Pen(c),arrow,arrow,c,new Size(0,0),text);
        }

        public static void DrawVertical(Bitmap bg, int posx, Color c, float length)
        {
            // The length is shown with two decimals, so 3.14159 becomes "3.14".
            DrawVertical(bg, posx, 0, bg.Height, c, true, length.ToString("0.00"));
        }

        public static void DrawVertical(Bitmap bg, int posx, Color c)
        {
            DrawVertical(bg, posx, 0, bg.Height, c, true, "");
        }

        public static void DrawVertical(Bitmap bg, int posx, Pen c)
        {
            DrawVertical(bg, posx, 0, bg.Height, c.Color, true, "");
        }

        public static void DrawVertical(Bitmap bg, int posx, int ystart, int ystop, float length, Color c)
        {
            DrawVertical(bg, posx, ystart, ystop, c, true, length.ToString("0.00"));
        }

        public static void DrawVertical(Bitmap bg, int posx, int ystart, int ystop, Color c)
        {
            DrawVertical(bg, posx, ystart, ystop, c, true, "");
        }

        public static void DrawVertical(Bitmap bg, float posx, float ystart, float ystop, Color c, bool arrow)
        {
            DrawVertical(bg, posx, ystart, ystop, c, arrow, "");
        }

        public static void DrawVertical(Bitmap bg, int posx, int ystart, int ystop, Color c, bool arrow)
        {
            DrawVertical(bg, posx, ystart, ystop, c, arrow, "");
        }

        public static void DrawVertical(Bitmap bg, int posx, int ystart, int ystop, Color c, bool arrow, string text)
        {
            // Casting posx alone is enough to rule out this int overload, because ystart and ystop
            // widen to float implicitly.
            DrawVertical(bg, (float)posx, ystart, ystop, c, arrow, text);
        }

        public static void DrawVertical(Bitmap bg, float posx, float ystart, float ystop, Color c, bool arrow, string text)
        {
            // Vertical lines get 3x3 end markers, unlike the 0x0 used for horizontal ones.
            Draw(bg, new PointF(posx, ystart), new PointF(posx, ystop), new Pen(c), arrow, arrow, c, new Size(3,3), text);
        }

        public static void DrawScale(Bitmap b, Pen pen, PointF pt1, PointF pt2)
        {
            DrawScale(b, pen, pt1, pt2, "");
        }

        public static void DrawScale(Bitmap b, Pen pen, PointF pt1, PointF pt2, string text)
        {
            Point p1 = Points.Scale(pt1, b.Width, b.Height);
            Point p2 = Points.Scale(pt2, b.Width, b.Height);
            DrawWithArrow(b, pen, p1, p2, text);
        }

        public static void DrawWithArrow(Bitmap b, Point p1, Point p2, Color c)
        {
            // Pen width and marker size both come from Images helpers applied to the bitmap, so
            // they follow the image rather than the caller.
            Draw(b, p1, p2, new Pen(c, Images.LineWidth(b)), true, true, c, Images.SquareSize(b),"");
        }

        public static void DrawWithArrow(Bitmap b, Pen pen, Point p1, Point p2, string text)
        {
            // Markers are twice the pen width across and four times it high, truncated to int, so
            // a 1.5-wide pen gives 3x6.
            Draw(b, p1, p2, pen, true, true, pen.Color, new Size((int) (pen.Width*2), (int) (pen.Width*2*2)), text);
        }

        public static void DrawWithArrow(Bitmap b, Pen pen, Point p1, Point p2)
        {
            DrawWithArrow(b, pen, p1, p2, "");
        }

        public static void DrawWOArrow(Bitmap b, Point p1, Point p2, Pen pen)
        {
            Draw(b, p1, p2, pen, false, false, pen.Color, new Size(1, 1),"");
        }


        public static void Draw(Bitmap b, Point p1, Point p2, Pen pen, bool arrowleft, bool arrowright, Color arrowColor, Size arrowSize, string text)
        {
            Draw(b, Points.NewF(p1), Points.NewF(p2), pen, arrowleft, arrowright, arrowColor, arrowSize, text);
        }

        public static void Draw(Bitmap b, PointF p1, PointF p2, Pen pen, bool arrowleft, bool arrowright, Color arrowColor, Size arrowSize, string text)
        {
            try
            {
                // Any exception inside is swallowed, so a failed call can leave the bitmap partly
                // drawn with nothing reported to the caller.
                Graphics g = Graphics.FromImage(b);
                g.DrawLine(pen, p1, p2);
                // Each marker is filled by Ellipse.Fill on the same bitmap, which opens its own
                // Graphics; the Size widens to SizeF, which picks its PointF overload.
                if (arrowleft) Drawing.Ellipse.Fill(b, p1, arrowSize, arrowColor);
                if (arrowright) Drawing.Ellipse.Fill(b, p2, arrowSize, arrowColor);
                if (text != "")
                {
                    // Font size scales with pen width, so a 1-pixel pen gives a 10-point font.
                    Font f = new Font(FontFamily.GenericSansSerif, pen.Width*10);
                    // The label starts at the point Points.Center returns for the two ends and is
                    // drawn in the pen's color.
                    g.DrawString(text, f, new SolidBrush(pen.Color), Points.Center(p1, p2));
                }
                g.Dispose();
            }
            catch { }
        }
    }
}
