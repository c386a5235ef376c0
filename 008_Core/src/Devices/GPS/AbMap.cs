/*
 * Renders a GPS track from a Database into a bitmap and overlays named layers of elements, each
 * drawn at the track point nearest its position. DrawBackgroundLayer scales each fix between
 * Element.Min and Element.Max into the bitmap and fills two parallel lists, pixel points and their
 * GPS positions, that all later lookups read by the same index. FindPoint and
 * ConvertToGPSCoordinate store the match in the index field and as gpsCoordinateCenter; DrawLayer
 * reads that index right after calling FindPoint, and the next redraw recenters on the stored
 * center. Initial must run first, since it assigns the database that drawing reads. GetImage then
 * composes the background, the requested layers and a marker for the current fix.
 */
using Core.Data;
using Core.Devices.GPS.NMEA;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Core.Devices.GPS
{
    public abstract class AbMap
    {
    private Database gps;
    /// <summary>
    /// Shared result of the last FindPoint or ConvertToGPSCoordinate call: the matched position in
    /// backgroundPoint and gpscoordinate, or -1 when nothing matched.
    /// </summary>
    private int index;

    private Bitmap background = new Bitmap(1, 1);
    /// <summary>
    /// layerBitmap always holds the same keys as layerList, since AddLayer adds or replaces both
    /// together.
    /// </summary>
    private Dictionary<string, ArrayList> layerList = new Dictionary<string, ArrayList>();
    private Dictionary<string, Bitmap> layerBitmap = new Dictionary<string, Bitmap>();
    /// <summary>
    /// Multiplier applied to both pixel axes in FromGpsCoordinate; ZoomIn and ZoomOut change it and
    /// then redraw.
    /// </summary>
    private double zoom = 1;

    private ArrayList backgroundPoint = new ArrayList();//harita arkaplan ile beraber hesaplanan pixel koordinatları para karşılığı gpscoordinat dizisidir
    private ArrayList gpscoordinate = new ArrayList();//Background bitmapi Üzerindeki noktalara karşılık gelen gpscoordinat listesidir

    private double kx = 1;//width/deltaX
    private double ky = 1;//height/deltaY

    private double k = 1;//oranSabiti

    /// <summary>
    /// GPS minimums (latitude, longitude) subtracted before scaling, so the lowest latitude and
    /// longitude map to the bottom and left of the drawn area.
    /// </summary>
    private double shiftx = 0;
    private double shifty = 0;

    /// <summary>
    /// Margins of 5% of each side kept free around the track; set in DrawAgain(width, height).
    /// </summary>
    private int edgeshipx = 0;
    private int edgeshipy = 0;

    /// <summary>
    /// Centering offsets: pixelxship is applied on the vertical (latitude) axis and pixelyship on
    /// the horizontal, as FromGpsCoordinate uses them.
    /// </summary>
    private int pixelxship = 0;
    private int pixelyship = 0;

        public int Widht
        {
            get { return background.Width; }
        }
        public int Height
        {
            get { return background.Height; }
        }

        #region Yapıcılar - Temel Kurucu Fonksiyonlar
        protected void Initial(int width, int height, Database gps)
        {
            // gps is assigned only here, and DrawLayer and FindLayerString read it, so this must
            // run before any layer is added.
            this.gps=gps;
            DrawAgain(width, height);
        }
        #endregion

        #region Açık Servisler - Haritaya Layer Atama

        /// <summary>
        /// Katman atama servisi
        /// </summary>
        public void AddLayer(AbDatabase database)
        {
            // A null database adds no layer.
            if (database != null)
                AddLayer(database.Name, database.Datalist);
        }
        public void AddLayer(string name, ArrayList datalist)
        {
            // An existing name is replaced rather than added, so each name holds one datalist and
            // one bitmap.
            if (!layerList.ContainsKey(name))
            {
                layerList.Add(name, datalist);
                layerBitmap.Add(name, new Bitmap(Widht, Height));
            }
            else
            {
                layerList[name] = datalist;
                layerBitmap[name] = new Bitmap(Widht, Height);
            }
            DrawLayer(name);
        }

        #endregion

        public void DrawAgain(int width, int height)
        {
            background = new Bitmap(width, height);

            // The 5% is truncated: a 400x200 bitmap gets margins of 20 and 10 pixels.
            edgeshipx = (int) (width*0.05);
            edgeshipy = (int) (height*0.05);

            DrawAgain();

        }

        private void DrawAgain()
        {
            // The background goes first because it refills backgroundPoint, which each layer then
            // uses to place its elements.
            DrawBackgroundLayer(gps);

            foreach (string name in layerList.Keys)
                DrawLayer(name);
        }

        /// <summary>
        /// Pixel position of gpsCoordinateCenter, recomputed in DrawBackgroundLayer.
        /// </summary>
        private System.Drawing.PointF center;
        public void ZoomIn(double factor)
        {
            // Factors compound: ZoomIn(2) followed by ZoomOut() leaves zoom at 2 / 1.5, about
            // 1.33.
            zoom *= factor;
            Zoom();
        }
        public void ZoomOut()
        {
            zoom /= 1.5;
            Zoom();
        }
        private void Zoom()
        {
            DrawAgain();
        }
        #region Koordinat Çevirim Fonksiyonları - GPS Coordinat to RT Coordinat

        /// <summary>
        /// Bu fonksiyon GPS koordinatını Pixel Kordinatlarına çevirir.
        /// Gpscoordinate x....0
        /// .
        /// .
        /// 0...............0
        /// xan,xaf
        /// FromCoordinate alır ve karşılık olarak Pixel Kordinatlarının X ve Y değerlerini verir.
        /// </summary>
        private PointF FromGpsCoordinate(PointF Coordinate)
        {
            // Latitude is measured up from the bottom: with height 200, k 18000, a latitude span
            // of 0.01 and pixelxship 10, the lowest latitude lands at 200 - 0 - 10 = 190 and the
            // highest at 200 - 180 - 10 = 10, before zoom.
            float y = (background.Height - (float)Math.Round((Coordinate.X - shiftx) * kx) - pixelxship);
            float x = ((float)Math.Round((Coordinate.Y - shifty) * ky) + pixelyship);

            return new PointF((float)(x * zoom), (float)(y * zoom));
        }

        private PointF FromGpsCoordinate(NMEAMessage gpgga)
        {
            // Same mapping as the PointF overload, with Latitude and Longitude read from the
            // message.
            float y = (background.Height - (float)Math.Round((gpgga.Latitude - shiftx) * kx) - pixelxship);
            float x = ((float)Math.Round((gpgga.Longitude - shifty) * ky) + pixelyship);

            return new PointF((float)(x * zoom), (float)(y * zoom));
        }
        /// <summary>
        /// Bu fonksiyon Yüzde orana göre bulunma noktasını 
        /// en yakın gpscoordinat dizisindeki X ve Y değerlerini bulmaya yarar
        /// </summary>
        public PointF ConvertToGPSCoordinate(PointF percentPoint)
        {
            // percentPoint is a fraction of the bitmap: (0.5, 0.25) on a 400x200 bitmap gives
            // pixel (200, 50).
            float x = (float)(percentPoint.X * background.Width);
            float y = (float)(percentPoint.Y * background.Height);

            // 20000 is the largest distance accepted; a point farther from every track point falls
            // back to the middle of the track below. An empty track has no point to give, so the
            // current center is returned.
            if (backgroundPoint.Count == 0) return gpsCoordinateCenter;
            double distance=20000;
            index = -1;
            for (int i = 0; i < backgroundPoint.Count; i++)
            {
                // The comparison is made against backgroundPoint, which already includes zoom and
                // recentering, so the match follows what is drawn.
                double selectedDistance = FENNEVAN.Algebra.Point2PointDistance(new PointF(x, y), (PointF)backgroundPoint[i]);
                if (selectedDistance < distance)
                {
                    distance = selectedDistance;
                    index = i;
                }
            }
            if (index == -1)
                index = backgroundPoint.Count / 2;

            // Storing the match as the center makes the next redraw recenter on it.
            gpsCoordinateCenter= (PointF)gpscoordinate[index];

            return (PointF)gpscoordinate[index];
        }
        /// <summary>
        /// Verileni (gpsCoordinate) noktaya en yakın gpscoordinate dizisi içindeki elemanı bulur
        /// </summary>
        public PointF FindPoint(PointF GPSCoordinate)
        {           
            // Unlike FindPointIndex, this writes the shared index field and moves
            // gpsCoordinateCenter.
            index = FindPointIndex(GPSCoordinate);
            if (index != -1)
            {
                gpsCoordinateCenter = (PointF)gpscoordinate[index];
                return (PointF)backgroundPoint[index];
            }

            // (0, 0) is returned when no point matched; index is then left at -1.
            return new PointF(0, 0);
        }

        public int FindPointIndex(PointF GPSCoordinate)
        {
            // Distance is measured between GPS positions; the strict comparison keeps the earliest
            // of equally near points, and -1 comes back when gpscoordinate is empty or no point is
            // nearer than 20000.
            double distance = 20000;
            int index = -1;
            for (int i = 0; i < gpscoordinate.Count; i++)
            {
                double selectedDistance = FENNEVAN.Algebra.Point2PointDistance(GPSCoordinate, (PointF)gpscoordinate[i]);
                if (selectedDistance < distance)
                {
                    distance = selectedDistance;
                    index = i;
                }
            }
            return index;
        }

  

        public string FindLayerString(PointF GPSCoordinate)
        {
            string outString = "";

            int index = FindPointIndex(GPSCoordinate);
            if (index == -1)
                return outString;

            foreach (string layerName in layerList.Keys)
            {
                // Each element is mapped through gps.GetPoint and then to its own nearest track
                // index, and it is listed on its own CRLF line when that index equals the query's;
                // every element costs one full scan of the track.
                foreach (AbElement datalist in layerList[layerName])
                {
                    if (datalist != null)
                    {
                        PointF dataCoordinate=gps.GetPoint(datalist.Key);

                        if (FindPointIndex(dataCoordinate) == index)
                            outString += layerName + " " + datalist.GPSMessage + "\r\n";
                    }
                }
            }
            return outString;
        }
        #endregion
       


    /// <summary>
    /// Stays at the default (0, 0) until a match is stored; DrawBackgroundLayer treats a zero
    /// component as having no center.
    /// </summary>
    PointF gpsCoordinateCenter;

        public PointF GPSCoordinateCenter
        {
            get { return gpsCoordinateCenter; }
        }

    #region Harita Çiz

    private void DrawBackgroundLayer(Database gps)
        {
            // A fresh fill of the control color replaces the old bitmap, so earlier drawings are
            // discarded.
            background = Drawing.Rectangles.Fill(background.Size, Drawing.Default.ControlColor);
            
            // Both lists are cleared and refilled together, so an index refers to the same fix in
            // each.
            backgroundPoint.Clear();
            gpscoordinate.Clear();

            PointF max = Element.Max;
            PointF min = Element.Min;
            double deltaxgps = (max.X - min.X);
            double deltaygps = (max.Y - min.Y);

            // Latitude (X) is drawn vertically and longitude (Y) horizontally, so each is scaled
            // from that side. Dividing by a zero GPS span (a track along one axis) gives an
            // infinite scale; the Math.Min below then keeps the other axis. With both spans zero
            // (every fix at one place) any scale fits, and 1 places the point in the middle.
            kx = (background.Height - (edgeshipy * 2)) / deltaxgps;
            ky = (background.Width - (edgeshipx * 2)) / deltaygps;

            // Using one shared factor keeps the aspect ratio: for a 400x200 bitmap with 20x10
            // margins over a latitude span of 0.01 and a longitude span of 0.02, kx = 18000 and
            // ky = 18000, so both stay 18000.
            k = Math.Min(kx, ky);
            if (double.IsInfinity(k)) k = 1;

            kx = k;
            ky = k;


            shiftx = min.X;
            shifty = min.Y;

            // Centers the scaled track: the unused pixels on each axis are split evenly, latitude
            // over the height and longitude over the width. With width 400, k = 18000 and a
            // longitude span of 0.02, (400 - 360) / 2 = 20.
            pixelxship = (int)(background.Height - k * deltaxgps) / 2;
            pixelyship = (int)(background.Width - k * deltaygps) / 2;

            // shift is built from the bitmap's half size and the pixel position of the center. It
            // is applied below only when both components of the center are nonzero, so until a
            // match has been stored the track is drawn unshifted.
            center = FromGpsCoordinate(gpsCoordinateCenter);
            PointF half = Drawing.Points.Scale(new PointF(background.Width, background.Height), 0.5, 0.5);
            PointF shift = Drawing.Points.ShiftLeft(half, center);

            for (int i = 0; i < gps.Count; i++) //i=1 index hata verir
            {
                Element p = (Element)gps.Get(i);
                if (p != null)
                {
                    // A fix with -1 on either axis is left out of both lists, so indices here need
                    // not match the database's indices.
                    if (p.Position.X != -1 && p.Position.Y != -1)
                    {
                        PointF p1 = FromGpsCoordinate(p.Position);
                        if (gpsCoordinateCenter.X != 0 && gpsCoordinateCenter.Y != 0)
                            p1 = Drawing.Points.ShiftRight(p1, shift);

                        backgroundPoint.Add(p1);
                        gpscoordinate.Add(p.Position);
                    }
                }
            }

            // The database's own elements are drawn only after every track point is placed,
            // because DrawLayer positions them by the nearest track point.
            DrawLayer(background, gps.Datalist);
            DrawBeginEndPoints(gps, background);
        }

        private void DrawLayer(string name)
        {
            // The layer is refilled with the control color at the background's current size;
            // GetImage passes the same color when it overlays the layer.
            layerBitmap[name] = Drawing.Rectangles.Fill(background.Size, Drawing.Default.ControlColor);

            DrawLayer(layerBitmap[name], layerList[name]);


        }

        private void DrawLayer(Bitmap b, ArrayList datalist)
        {
            // Locking on the instance keeps two layer drawings on one map from running at the same
            // time.
            lock (this)
            {
                ArrayList rlist = new ArrayList();
                ArrayList clist = new ArrayList();

                for (int i = 0; i < datalist.Count; i++)
                {
                    AbElement d = (AbElement)datalist[i];

                    // Null elements and elements colored Transparent are not drawn.
                    if (d != null && !d.GPSColor.Equals(Color.Transparent))
                    {
                        PointF gpsCoordinat = gps.GetPoint(d.Key);

                        if (gpsCoordinat.X != -1 && gpsCoordinat.Y != -1)
                        {
                            // Called for its side effects: it sets index, which is read next, and
                            // moves gpsCoordinateCenter to this element's track point.
                            this.FindPoint(gpsCoordinat);

                            if (index != -1)
                            {
                                //EN yakın Point bulundu.
                                float x = ((PointF)backgroundPoint[index]).X;
                                float y = ((PointF)backgroundPoint[index]).Y;

                                // Only the first element that lands on a given track pixel draws a
                                // dot there; later elements on the same pixel can still add a
                                // label.
                                if (!clist.Contains(new PointF(x, y)))
                                {

                                    Drawing.Ellipse.Fill(b, new PointF(x, y), d.GPSSize, d.GPSColor);
                                    clist.Add(new PointF(x, y));
                                }
                                if (d.GPSMessage != "")
                                {
                                    SizeF s = Drawing.String.MeasureString(d.GPSMessage);

                                    RectangleF rect = new RectangleF(new PointF(x, y), s);
                                    // isDraw is set when this label would overlap an earlier one,
                                    // and the label is then skipped, so the first label placed
                                    // wins.
                                    bool isDraw = false;
                                    foreach (RectangleF rect1 in rlist)
                                    {
                                        if (rect1.IntersectsWith(rect))
                                        {
                                            isDraw = true;
                                            break;
                                        }
                                    }
                                    if (!isDraw)
                                    {

                                        rlist.Add(rect);
                                        Drawing.String.DrawLeftTop(b, d.GPSMessage, d.GPSColor, rect.Location);

                                    }
                                }

                            }
                        }
                    }
                }

            }
        }

        private void DrawBeginEndPoints(Database gps, Bitmap b)
        {
            if (backgroundPoint.Count > 0)
            {
                // Begin and End mark the first and last fixes that were kept.
                Drawing.String.Draw(b, "Begin", (PointF)backgroundPoint[0]);
                Drawing.String.Draw(b, "End", (PointF)backgroundPoint[backgroundPoint.Count - 1]);
            }
        }

        private void DrawCurrentPointLayer(Bitmap current, PointF gpsCoordinate, bool isDrawLocationString)
        {
            try
            {
                FindPoint(gpsCoordinate);
                // PointF.ToString gives {X=41.5, Y=29.1}, which becomes "Lat 41.5", a CRLF, then
                // "Lon29.1".
                if (isDrawLocationString)
                    Drawing.String.Draw(current, gpsCoordinate.ToString().Replace("{X=", "Lat ").Replace("Y=", "Lon").Replace("}", "").Replace(", ","\r\n"), new System.Drawing.Point(0, 0));
                // With index at -1 this lookup throws, and the empty catch returns the image
                // without the marker.
                int x = (int)((PointF)backgroundPoint[index]).X;
                int y = (int)((PointF)backgroundPoint[index]).Y;
                Drawing.Ellipse.Fill(current, new Point(x, y), new Size(10, 10), Color.Black);
            }
            catch
            {
            }
        }

        public Bitmap GetImage(PointF gpsCoordinate, bool isDrawLocationString)
        {
            // An empty name array means no layers are overlaid.
            return GetImage(gpsCoordinate, isDrawLocationString, new string[] { });
        }
        public Bitmap GetImage(PointF gpsCoordinate, bool isDrawLocationString, string[] name)
        {
            PointF froma=FindPoint(gpsCoordinate);
            // The fix must stay within 30-70% of each axis. On a bitmap 400 wide, an X below 120
            // or above 280 triggers a redraw, and since FindPoint has just made this fix the
            // center, the redraw recenters on it.
            if ( (background.Width*0.3)>froma.X ||froma.X>( background.Width*0.7) ||(background.Height*0.3)>froma.Y||froma.Y>(background.Height*0.7))
                DrawAgain();

            // Drawing goes onto a clone, so background itself never holds layers or markers.
            Bitmap live = (Bitmap)background.Clone();
            foreach (string layerName in name)
            {
                // Names that have no layer are ignored.
                if (layerList.ContainsKey(layerName))

                    live = ImageProcessing.Draw.DrawImage(live, layerBitmap[layerName], Drawing.Default.ControlColor);
            }
            DrawCurrentPointLayer(live, gpsCoordinate, isDrawLocationString);

            return live;
        }

    #endregion
        public string[] layerName()
        {
            string[] name = new string[layerList.Count];
            // Names come back in the dictionary's enumeration order.
            layerList.Keys.CopyTo(name, 0);
            return name;
        }
        public Color layerColor(string name)
        {
            // The first element's color stands for the whole layer; an empty layer gives the
            // control color, and an unknown name throws from the dictionary indexer.
            if (layerList[name].Count > 0)
                return ((AbElement)layerList[name][0]).GPSColor;

            return Drawing.Default.ControlColor;
        }
    }
}
