/*
 * Projects GPS positions onto a square bitmap map and keeps a pannable, zoomable view of it.
 * Positions become integer offsets from the global minimum, in millionths of a degree. Add turns
 * each database's elements into deduplicated coloured GPSPoints, stored per layer name.
 * DrawBackground renders the chosen layers into a cached white bitmap for the current begin and
 * zoom. GetImage clones that cache, re-centres the view when a key falls near the edge, and marks
 * the key. ZoomIn and ZoomOut read the cached bitmap's size, so a background must be drawn before
 * either is called.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
namespace Core.Devices.GPS
{
    /// <summary>
    /// One dot to draw: latlon holds the converted integer position, not degrees, while size and
    /// color go straight to the ellipse fill.
    /// </summary>
    public struct GPSPoint
    {
        public Point latlon;
        public Color color;
        public Size size;
        public string message;
        public GPSPoint(Point latlon, Color c, Size s, string message)
        {
            this.latlon = latlon;
            this.color = c;
            this.size = s;
            this.message = message;
        }
    }
    public class Map2
    {
        /// <summary>
        /// Integer extents: after the constructor Min is (0,0), because positions are offsets from
        /// gpsMin, and Max is Min plus the square's side.
        /// </summary>
        private Point intMax, intMin;
        public Point Max{ get { return intMax; } }
        public Point Min{ get { return intMin; } }

        private PointF gpsMax, gpsMin;
        
        private Database gpsDB = null;
        
        /// <summary>
        /// Maps a layer name (a database's UniqueName) to its list of GPSPoint; DrawBackground
        /// throws KeyNotFoundException for a layer name that was never added.
        /// </summary>
        private Dictionary<string, ArrayList> points = new Dictionary<string, ArrayList>();
        
        /// <summary>
        /// dx and dy end up as the same side length, so both axes share one scale; begin is the
        /// integer position drawn at the top-left just inside the border, and original is the
        /// fitted begin that Fit restores.
        /// </summary>
        private double dx, dy;
        private Point original, begin;
        private double zoom = 1;
        private Bitmap background = null;
        private int border = 10;
        // The view the cached background was drawn for.
        private Point drawnBegin;
        private double drawnZoom;

        /// <summary>
        /// Pads the shorter extent so the area is square and centred: with a width of 400 and a
        /// height of 100, a is 400 and original.Y moves back by 150, so the data sits in the middle
        /// of the vertical span.
        /// </summary>
        public Map2(Database db)
        {
            this.gpsDB = db;
            this.gpsMax = Element.Max;
            this.gpsMin = Element.Min;
            this.intMax = GPS2Int(gpsMax);
            this.intMin = GPS2Int(gpsMin);
            dx = intMax.X - intMin.X;
            dy = intMax.Y - intMin.Y;
            double a = Math.Max(dx, dy);
            original = new Point((int)(intMin.X - (a - dx) / 2),
                                 (int)(intMin.Y - (a - dy) / 2));
            begin = new Point(original.X, original.Y);
            dx = a;
            dy = a;
            intMax = new Point((int)(intMin.X + dx), (int)(intMin.Y + dy));
        }

        private Point GPS2Int(PointF location)
        {
            return new Point((int)((location.X - gpsMin.X) * 1e+6),
                             (int)((location.Y - gpsMin.Y) * 1e+6f));
        }
        /// <summary>
        /// Builds one layer per database and does nothing for a null database or a name already
        /// added. Reported progress runs from 0 up to below 100. Null elements are skipped, and an
        /// element whose converted position matches one already seen in this database is dropped,
        /// so the first element at a position decides its colour, size and message.
        /// </summary>
        public void Add(Core.Data.AbDatabase db, BackgroundWorker bw)
        {
            if (db == null) return;
            if (points.ContainsKey(db.UniqueName)) return;

            ArrayList positions = new ArrayList();
            ArrayList gpspoints = new ArrayList();
            for (int i = 0; i < db.Count; i++)
            {
                if (bw != null) bw.ReportProgress((int)(((double)i) /  ((double)db.Count) * 100));
                Core.Data.AbElement e = db.Get(i);
                if (e == null) continue;
                double lon, lat, alt;
                gpsDB.GetGPSPositiion(db.Get(i).Key, out lon, out lat, out alt);
                Point pos = GPS2Int(new PointF((float)lon, (float)lat));
                if (!positions.Contains(pos))
                {
                    positions.Add(pos);
                    gpspoints.Add(new GPSPoint(pos, e.GPSColor, e.GPSSize, e.GPSMessage));
                }
            }
            points.Add(db.UniqueName, gpspoints);
        }
        public double Zoom { get { return zoom; } }
        /// <summary>
        /// Takes the span shown up to the bitmap's far corner and moves begin by a quarter of it,
        /// then doubles zoom, keeping the centre roughly in place: with a span of 800, begin moves
        /// by 200 and the new span is 400, still centred 400 past the old begin.
        /// </summary>
        public void ZoomIn()
        {
            Point area = IntGPS(new Point(background.Width,
                              background.Height));
            double dx = (area.X - begin.X) / 4d;
            double dy = (area.Y - begin.Y) / 4d;
            begin = new Point((int)(begin.X + dx),
                              (int)(begin.Y + dy));
            zoom *= 2;
        }
        /// <summary>
        /// Undoes ZoomIn: moving begin back by half the span and halving zoom doubles the span
        /// around the same centre, so a span of 800 becomes 1600.
        /// </summary>
        public void ZoomOut()
        {
            Point area = IntGPS(new Point(background.Width,
                              background.Height));
            double dx = (area.X - begin.X) / 2d;
            double dy = (area.Y - begin.Y) / 2d;
            begin = new Point((int)(begin.X - dx),
                              (int)(begin.Y - dy));
            zoom /= 2;
        }
        public void Fit()
        {
            zoom = 1;
            begin = new Point(original.X, original.Y);
        }
        public Point Begin { get { return begin; } }

        /// <summary>
        /// Maps an integer position to a pixel: the inner width between the borders, scaled by
        /// zoom, covers dx units starting at begin. With a width of 100 and a border of 10 the
        /// inner width is 80, so at zoom 1 a point half of dx past begin lands at x 50.
        /// </summary>
        private Point DrawnPoint(Point intGPS)
        {
            int x = (int)((background.Width - border - border) * zoom* (intGPS.X - begin.X) / dx) + border;
            int y = (int)((background.Height - border - border) * zoom * (intGPS.Y - begin.Y) / dy) + border;
            return new Point(x, y);
        }
        private Point DrawnPoint(long key)
        {
            return DrawnPoint(IntGPS(key));
        }
        private Point IntGPS(long key)
        {
            double lon, lat, alt;
            gpsDB.GetGPSPositiion(key, out lon, out lat, out alt);
            return GPS2Int(new PointF((float)lon, (float)lat));
        }
        /// <summary>
        /// Reverses DrawnPoint; given the bitmap's width and height, it yields the integer position
        /// at the far corner of the view.
        /// </summary>
        private Point IntGPS(Point drawnPoint)
        {
            int x = (int)((drawnPoint.X - border) * dx / ((background.Width - border - border) * zoom)) + begin.X;
            int y = (int)((drawnPoint.Y - border) * dy / ((background.Height - border - border) * zoom)) + begin.Y;
            return new Point(x, y);
        }
        /// <summary>
        /// Records the view it is drawn for, so GetImage can tell when the cache is stale. Only
        /// points strictly inside the bitmap are drawn; within one layer, a point that lands on an
        /// already-filled pixel is skipped, and later layers draw over earlier ones.
        /// </summary>
        public void DrawBackground(int width, int height, string[] layers)
        {
            background = Drawing.Rectangles.Fill(new Size(width, height), Color.White);
            drawnBegin = begin;
            drawnZoom = zoom;
            Point p;
            foreach (string name in layers)
            {
                ArrayList pop = new ArrayList();
                foreach (GPSPoint gpspoint in points[name])
                {
                    p = DrawnPoint(gpspoint.latlon);
                    if (p.X > 0 && p.X < background.Width &&
                        p.Y > 0 && p.Y < background.Height && 
                        !pop.Contains(p))
                    {                        
                        Drawing.Ellipse.Fill(background, p, gpspoint.size, gpspoint.color);
                        pop.Add(p);
                    }
                }
            }
        }
        /// <summary>
        /// Returns a copy that the caller owns, or null until a background has been drawn.
        /// </summary>
        public Bitmap GetImage()
        {
            return background != null ? (Bitmap)background.Clone() : null;
        }
        /// <summary>
        /// Uses a 100 by 100 image showing only the layer named after the main GPS database.
        /// </summary>
        public Bitmap GetImage(long key)
        {
            return GetImage(key, 100, 100, new string[] { gpsDB.UniqueName});
        }
        public Bitmap GetImage(long key, int width, int heigh, string[] layer)
        {
            if (background == null)
                DrawBackground(width, heigh, layer);
            // The background is rebuilt when the size or the view (zoom, pan) changes. This uses
            // the given layers, and a later call with different layers and the same view reuses
            // the old image.
            if (background.Width != width || background.Height != heigh || drawnBegin != begin || drawnZoom != zoom)
                DrawBackground(width, heigh, layer);
            Bitmap i = (Bitmap)background.Clone();
            Point p = DrawnPoint(key);

            // A key inside the border margin or off the image re-centres begin on it, keeps the
            // current zoom and redraws; the new begin stays in effect for later calls.
            if (p.X <= border || p.X >= background.Width - border ||
                p.Y <= border || p.Y >= background.Height - border)
            {
                Point area = IntGPS(new Point(background.Width,
                                 background.Height));
                double dx = (area.X - begin.X) / 2d;
                double dy = (area.Y - begin.Y) / 2d;
                Point here = IntGPS(key);
                begin = new Point((int)(here.X - dx),
                                  (int)(here.Y - dy));
                DrawBackground(width, heigh, layer);
                i.Dispose();
                i = (Bitmap)background.Clone();
                p = DrawnPoint(key);
            }

            // Marks the key with a black 7 by 7 dot on the copy only, so the cached background
            // stays unmarked.
            Drawing.Ellipse.Fill(i, p,
                new Size(7, 7), Color.Black);
            return i;
        }
        /// <summary>
        /// Sets the view start directly; the next keyed GetImage redraws because drawnBegin no
        /// longer matches, while GetImage without arguments still returns the old cache.
        /// </summary>
        public void Change(int beginx, int beginy)
        {
            begin = new Point(beginx, beginy);
        }
    }
}
