/*
 * Models one marked distress: a type, a rater, a date string and four corner points whose
 * coordinates drawing scales by the bitmap's width and height. A box is built from corners, a
 * float array or a rectangle, or parsed back from the comma line that String() writes. When the
 * third and fourth corners are equal, the box counts as a line from the first corner to the
 * second; its measurements and exported value follow from that shape or from the type's configured
 * units. Parsing adds a distress type that Configuration does not know yet, with a new color.
 */
namespace Core.Distress {
    public class Box {
        /// <summary>
        /// Corners in order; for a rectangle they run top-left, top-right, bottom-right,
        /// bottom-left. Equal third and fourth corners make the box a line.
        /// </summary>
        private System.Drawing.PointF[] points = new System.Drawing.PointF[4];
        /// <summary>
        /// Kept as text in NORRETO.DateTime's format and parsed only when Date is read.
        /// </summary>
        private string date;
        private string rater;
        private Type distressType = new Type("NULL");

        #region Property
        public string DistressType {
            get { return distressType.Name; }
        }

        public System.DateTime Date {
            get { return NORRETO.DateTime.FromString(date); }
        }

        public string Rater {
            get { return rater; }
        }
        #endregion

        #region Initialize
        public Box(string rater, Type distress,
            System.Drawing.PointF p1,
            System.Drawing.PointF p2,
            System.Drawing.PointF p3,
            System.Drawing.PointF p4) {
            this.rater = rater;
            // The point and rectangle constructors stamp the date from DateTime.Now; the float
            // constructors call NORRETO.DateTime.ToString() without an argument.
            this.date = NORRETO.DateTime.ToString(System.DateTime.Now);
            this.distressType = distress;
            points[0] = new System.Drawing.PointF(p1.X, p1.Y);
            points[1] = new System.Drawing.PointF(p2.X, p2.Y);
            points[2] = new System.Drawing.PointF(p3.X, p3.Y);
            points[3] = new System.Drawing.PointF(p4.X, p4.Y);
        }

        public Box(string rater, Type distress,
            float x1, float y1,
            float x2, float y2,
            float x3, float y3,
            float x4, float y4) {
            this.rater = rater;
            this.date = NORRETO.DateTime.ToString();
            this.distressType = distress;
            points[0] = new System.Drawing.PointF(x1, y1);
            points[1] = new System.Drawing.PointF(x2, y2);
            points[2] = new System.Drawing.PointF(x3, y3);
            points[3] = new System.Drawing.PointF(x4, y4);
        }

        public Box(string rater, Type distress, float[] pts) {
            this.rater = rater;
            this.date = NORRETO.DateTime.ToString();
            this.distressType = distress;
            // Fewer than eight values leave the remaining corners at (0, 0). Example: four values
            // set only the first two corners; the last two are then both (0, 0), so the box reads
            // as a line.
            if (pts.Length >= 2) points[0] = new System.Drawing.PointF(pts[0], pts[1]);
            if (pts.Length >= 4) points[1] = new System.Drawing.PointF(pts[2], pts[3]);
            if (pts.Length >= 6) points[2] = new System.Drawing.PointF(pts[4], pts[5]);
            if (pts.Length >= 8) points[3] = new System.Drawing.PointF(pts[6], pts[7]);
        }

        public Box(string rater, Type distress, System.Drawing.RectangleF rectF) {
            this.rater = rater;
            this.date = NORRETO.DateTime.ToString(System.DateTime.Now);
            this.distressType = distress;
            // Corners run clockwise on screen, where Y grows downward: top-left, top-right,
            // bottom-right, bottom-left.
            points[0] = new System.Drawing.PointF(rectF.X, rectF.Y);
            points[1] = new System.Drawing.PointF(rectF.X + rectF.Width, rectF.Y);
            points[2] = new System.Drawing.PointF(rectF.X + rectF.Width, rectF.Y + rectF.Height);
            points[3] = new System.Drawing.PointF(rectF.X, rectF.Y + rectF.Height);
        }

        /// <summary>
        /// Parses the layout String() writes: type, date, rater, then x and y of each corner. The
        /// eight numbers need at least eleven fields, and String()'s trailing comma adds a twelfth,
        /// empty one.
        /// </summary>
        public Box(string s) {
            string[] str = s.Split(',');
            int count = 0;

            // A type name not yet in Configuration is added with a new color and the unit fields
            // of the parsed Type.
            this.distressType = new Type(str[count++]);

            //Add to Configuration
            if (!Configuration.Contain(distressType.Name))
                Configuration.Add(new Type(distressType.Name, distressType.Unit, distressType.ExportUnit, Drawing.Colors.NewColor((object)null), true));

            this.date = str[count++];
            this.rater = str[count++];
            if ((str[count] != null) && (str[count + 1] != null)) points[0] = new System.Drawing.PointF(this.Convert(str[count]), this.Convert(str[count + 1]));
            count += 2;
            if ((str[count] != null) && (str[count + 1] != null)) points[1] = new System.Drawing.PointF(this.Convert(str[count]), this.Convert(str[count + 1]));
            count += 2;
            if ((str[count] != null) && (str[count + 1] != null)) points[2] = new System.Drawing.PointF(this.Convert(str[count]), this.Convert(str[count + 1]));
            count += 2;
            if ((str[count] != null) && (str[count + 1] != null)) points[3] = new System.Drawing.PointF(this.Convert(str[count]), this.Convert(str[count + 1]));
            count += 2;
        }

        private float Convert(string s) {
            // Uses the invariant culture, as String() writes numbers, so a decimal comma never
            // meets the field separator.
            return (float)System.Convert.ToDouble(s, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Example: a type whose ToString() is T, date D, rater R and first corner (0.1, 0.2) give
        /// "T,D,R,0.1,0.2,…", with a comma after the last value.
        /// </summary>
        public string String() {
            string s = distressType.ToString() + ",";
            s += date + ",";
            s += rater + ",";
            foreach (System.Drawing.PointF ptf in points) {
                s += ptf.X.ToString(System.Globalization.CultureInfo.InvariantCulture); s += ",";
                s += ptf.Y.ToString(System.Globalization.CultureInfo.InvariantCulture); s += ",";
            }
            return s;
        }
        #endregion

        #region Property:
        public System.Drawing.RectangleF RectangleBound {
            get {
                // Starting the minimum at 1 and the maximum at 0 fits coordinates within 0..1,
                // which the loop then widens. Example: X values 0.2, 0.6, 0.6 and 0.2 give X 0.2
                // and width 0.4.
                float minx = 1, maxx = 0, miny = 1, maxy = 0;
                for (int i = 0; i < 4; i++) {
                    if (points[i].X <= minx) minx = points[i].X;
                    if (points[i].Y <= miny) miny = points[i].Y;
                    if (points[i].X >= maxx) maxx = points[i].X;
                    if (points[i].Y >= maxy) maxy = points[i].Y;
                }
                return new System.Drawing.RectangleF(minx, miny, maxx - minx, maxy - miny);
            }
        }

        /// <summary>
        /// The first two corners, which are the two ends of a line box.
        /// </summary>
        public System.Drawing.PointF[] Line {
            get {
                System.Drawing.PointF[] a = new System.Drawing.PointF[2];
                a[0] = points[0];
                a[1] = points[1];
                return a;
            }
        }

        public double Width {
            get {
                // Width is the shorter of the two sides meeting at the second corner, Height the
                // longer, and Area their product. Example: sides 0.1 and 0.3 give width 0.1,
                // height 0.3 and area 0.03.
                double t1 = FENNEVAN.Algebra.Point2PointDistance(points[0], points[1]);
                double t2 = FENNEVAN.Algebra.Point2PointDistance(points[1], points[2]);
                return (t1 < t2) ? t1 : t2;
            }
        }
        public double Height {
            get {
                double t1 = FENNEVAN.Algebra.Point2PointDistance(points[0], points[1]);
                double t2 = FENNEVAN.Algebra.Point2PointDistance(points[1], points[2]);
                return (t1 < t2) ? t2 : t1;
            }
        }
        public double Area {
            get {
                double t1 = FENNEVAN.Algebra.Point2PointDistance(points[0], points[1]);
                double t2 = FENNEVAN.Algebra.Point2PointDistance(points[1], points[2]);
                return t1 * t2;
            }
        }
        public double Length {
            get {
                return FENNEVAN.Algebra.Point2PointDistance(points[0], points[1]);
            }
        }
        /// <summary>
        /// The export unit is tested in order: "count" or "separator" give 1 per box; "length", or
        /// a line box, give the scaled length of the first edge; anything else gives Area times w
        /// times h. Example: area 0.03 with w 640 and h 480 gives 9216.
        /// </summary>
        public double DistressValue(double w, double h) {
            if (Configuration.ExportUnit(distressType.Name).ToLower().Contains("count")) return 1;
            if (Configuration.ExportUnit(distressType.Name).ToLower().Contains("separator")) return 1;
            else {
                if (Configuration.ExportUnit(distressType.Name).ToLower().Contains("length")) {
                    System.Drawing.PointF p1 = Drawing.Points.Scale(points[0], w, h);
                    System.Drawing.PointF p2 = Drawing.Points.Scale(points[1], w, h);
                    return FENNEVAN.Algebra.Point2PointDistance(p1, p2);
                }
                else if (points[2] == points[3]) {
                    System.Drawing.PointF p1 = Drawing.Points.Scale(points[0], w, h);
                    System.Drawing.PointF p2 = Drawing.Points.Scale(points[1], w, h);
                    return FENNEVAN.Algebra.Point2PointDistance(p1, p2);
                }
                else return this.Area * w * h;
            }
        }

        public System.Drawing.PointF TopLeft {
            get {
                return new System.Drawing.PointF(RectangleBound.X, RectangleBound.Y);
            }
        }
        /// <summary>
        /// Decided by the corners alone, while DrawDistressBox goes by the unit configured for the
        /// type, so the two can differ.
        /// </summary>
        public string UnitType {
            get {
                if (points[2].Equals(points[3])) return "line";
                else return "area";
            }
        }
        public Type Type {
            get {
                return this.distressType;
            }
        }
        public System.Drawing.PointF CenterPoint {
            get {
                // A line's center is the midpoint of its two ends; any other box uses the center
                // of all four corners.
                if (points[2].Equals(points[3])) return Drawing.Points.Center(points[0], points[1]);
                else return Drawing.Points.Center(points);
            }
        }
        #endregion

        #region Draw Distress Box.
        public void DrawDistressBox(System.Drawing.Bitmap b, System.Drawing.RotateFlipType rotateFilpType, System.Drawing.Point shift) {
            // A configured unit other than "area" or "line" draws nothing.
            if (Configuration.Unit(distressType.Name) == "area") this.DrawAreaDistressBox(b, rotateFilpType, shift);
            else if (Configuration.Unit(distressType.Name) == "line") this.DrawLineDistressBox(b, rotateFilpType, shift);
        }
        private void DrawAreaDistressBox(System.Drawing.Bitmap b, System.Drawing.RotateFlipType rotateFilpType, System.Drawing.Point shift) {
            System.Drawing.Color color = Configuration.Color(this.distressType.Name);
            // The steps run in order: scale to the bitmap size, shift by the offset, then apply
            // the rotate/flip mapping; the label goes at the resulting top-left corner in the
            // type's color.
            System.Drawing.Rectangle recBound = Drawing.Rectangles.Scale(RectangleBound, b.Width, b.Height);
            recBound = Drawing.Rectangles.ShiftTopLeft(recBound, shift);
            recBound = Drawing.Rectangles.Flip(rotateFilpType, recBound, b.Width, b.Height);
            Drawing.Rectangles.Draw(b, recBound, color);
            Drawing.String.Draw(b, this.DistressType.ToString(), new System.Drawing.Point(recBound.X, recBound.Y), color);
        }
        private void DrawLineDistressBox(System.Drawing.Bitmap b, System.Drawing.RotateFlipType rotateFilpType, System.Drawing.Point shift) {
            System.Drawing.Color color = Configuration.Color(this.distressType.Name);
            // Same order as the area drawing, applied to the two line ends; the arrow points from
            // the first corner to the second.
            System.Drawing.Point p1 = Drawing.Points.Scale(this.Line[0], b.Width, b.Height);
            System.Drawing.Point p2 = Drawing.Points.Scale(this.Line[1], b.Width, b.Height);
            p1 = Drawing.Points.ShiftLeft(p1, shift);
            p2 = Drawing.Points.ShiftLeft(p2, shift);
            p1 = Drawing.Points.Flip(rotateFilpType, p1, b.Width, b.Height);
            p2 = Drawing.Points.Flip(rotateFilpType, p2, b.Width, b.Height);
            Drawing.Lines.DrawWithArrow(b, p1, p2, color);
        }
        #endregion
    }
}
