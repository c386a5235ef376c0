/*
 * Computes top-left points for placing a window or control beside, below, centred in, or to the
 * left of another rectangle. The Form and PictureBox overloads copy the bounds into a Rectangle
 * and pass them to the Rectangle versions. Results are therefore in the same coordinate space as
 * those bounds.
 */
using System.Windows.Forms;
using System.Drawing;


namespace NORRETO
{
    public class Location
    {
        public static Point Nextto(Form form)
        {
            return Nextto(new Rectangle(form.Left, form.Top, form.Width, form.Height), new Point(0, 0));
        }

        public static Point Nextto(PictureBox p)
        {
            return Nextto(p, new Point(0, 0));
        }
        public static Point Nextto(PictureBox p, Point offset)
        {
            return Nextto(new Rectangle(p.Left, p.Top, p.Width, p.Height), offset);
        }
        public static Point Nextto(Rectangle obj, Point offset)
        {
            // Rectangle.Right is Left plus Width, so bounds at 100,50 with width 200 and offset
            // 0,0 give 300,50.
            return new Point(obj.Right + offset.X, obj.Top + offset.Y);
        }

        public static Point Below(Form form)
        {
            return Below(new Rectangle(form.Left, form.Top, form.Width, form.Height), new Point(0, 0));
        }
        public static Point Below(PictureBox p)
        {
            return Below(new Rectangle(p.Left, p.Top, p.Width, p.Height), new Point(0, 0));
        }
        public static Point Below(Rectangle obj, Point offset)
        {
            return new Point(obj.Left + offset.X, obj.Bottom + offset.Y);
        }

        public static Point Center(Rectangle container, Rectangle obj)
        {
            
            // Halves are integer divisions, so odd sizes round down. A larger obj yields a point
            // left of or above the container.
            return new Point(container.Left + (container.Width / 2 - obj.Width / 2),
                container.Top + (container.Height / 2 - obj.Height / 2));
        }
        public static Point Center(Rectangle container, PictureBox obj)
        {
            return Center(container, new Rectangle(obj.Left, obj.Top, obj.Width, obj.Height));
        }

        public static Point Before(PictureBox obj, PictureBox locateObj, Point offset)
        {
            return Before(new Rectangle(obj.Left, obj.Top, obj.Width, obj.Height)
                , new Rectangle(locateObj.Left, locateObj.Top, locateObj.Width, locateObj.Height)
                , offset);
        }
        public static Point Before(Rectangle obj, Rectangle locateObj, Point offset)
        {
            // Puts locateObj's right edge against obj's left edge. The offset is subtracted here,
            // moving left and up, whereas Nextto and Below add it.
            return new Point(obj.Left - locateObj.Width - offset.X,obj.Top - offset.Y);
        }
    }
}
