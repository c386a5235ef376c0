/*
 * Models a calibration line between two image points whose real-world length is known, and
 * converts pixel lengths measured along it into that unit. Every constructor goes through Create,
 * which stores the fields and derives the line equation and the pixel distance between the points
 * once. The text constructor reads, and ToString writes, the ':'-separated layout
 * name:rotate:isHorizontal:pt1:pt2:distance. CompareX and CompareY order lines for sorting by the
 * equation's slope M and intercept C.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Core.Devices.Camera.AssetCalibration
{
    public class LineElement
    {
        public LineElement()
        {
            // The default line is the unit diagonal from (0,0) to (1,1) with distance 0, so Length
            // returns 0 for any valid measurement.
            Create("CalibrateAsset", RotateFlipType.RotateNoneFlipNone, new PointF(0, 0), new PointF(1, 1), 0,true);
        }
        public LineElement(string name, RotateFlipType rotate, PointF pt1, PointF pt2, double distance, bool isHorizontal)
        {
            Create(name, rotate, pt1, pt2, distance, isHorizontal);
        }

        public char Separater
        {
            get
            {
                return ':';
            }
        }

        public LineElement(string text)
        {
            string[] text2 = text.Split(Separater);
            // The field order in the text differs from the constructor: index 2 is isHorizontal, 3
            // and 4 are the points, and 5 is the distance. Any other field count falls back to the
            // default line.
            if (text2.Length== 6)
            {
                Create(text2[0], NORRETO.Enums.RotateFlipType(text2[1]), Drawing.Points.NewF(text2[3]), Drawing.Points.NewF(text2[4]), System.Convert.ToDouble(text2[5]), System.Convert.ToBoolean(text2[2]));
            }
            else
            {
                Create("CalibrateAsset", RotateFlipType.RotateNoneFlipNone, new PointF(0, 0), new PointF(1, 1), 0, true);
            }
        }

        private void Create(string name ,RotateFlipType rotate,PointF pt1, PointF pt2, double distance, bool isHorizontal)
        {
          
            this.pt1 = pt1;
            this.pt2 = pt2;
            this.distance = distance;
            this.isHorizontal = isHorizontal;
            this.rotate = rotate;
            this.name = name;
            // The equation and pixel distance are derived only here; the points have no setters,
            // so these values stay in step with pt1 and pt2.
            equation = new FENNEVAN.LinearEquation(pt1, pt2);
            pointDistance = FENNEVAN.Algebra.Point2PointDistance(pt1, pt2);
        }

        public override string ToString()
        {
            return name + Separater + rotate.ToString() + Separater + isHorizontal.ToString() + Separater +  pt1.ToString() + Separater + pt2.ToString() + Separater + distance.ToString();
        }
        RotateFlipType rotate;
        public RotateFlipType Rotate { get { return rotate; } set { rotate = value; } }

        string name;
        public string Name { get { return name; } set { name = value; } }

        private PointF pt1;
        private PointF pt2;
        private double distance;
        private double pointDistance;
        private bool isHorizontal;

        private FENNEVAN.LinearEquation equation;

        public bool IsHorizontal
        {
            get { return isHorizontal; }
        }

        public bool IsOrthogonal
        {
            get { return !isHorizontal; }
        }

        public System.Drawing.Color Color
        {
            get { return isHorizontal ? System.Drawing.Color.Green: System.Drawing.Color.GreenYellow;}
        }

        public System.Drawing.Pen Pen
        {
            // Each read creates a new Pen, which the caller owns and should dispose.
            get { return new System.Drawing.Pen(Color, 1f); } 
        }

        public FENNEVAN.LinearEquation Equation
        {
            get { return equation; }
        }

        /// <summary>
        /// Returns where the line crosses the rectangle's edges, testing top, bottom, left and
        /// right in that order and stopping at the second hit. For rectangle (0,0,10,10) and line y
        /// = x, the top gives (0,0) and the bottom gives (10,10). Unused slots stay (0,0), and a
        /// line through a corner matches two edges at the same point, filling both slots with it.
        /// </summary>
        public PointF[] LineInRectangle(RectangleF rectangle)
        {
           
            PointF[] pt = new PointF[2];
            int index = 0; 
            // check top - bottom , found the line is cut the top or not.
            float ptX = equation.GetX(rectangle.Top);
            if (rectangle.Left <= ptX && ptX <= rectangle.Right)
            {
                pt[index] = new PointF(ptX, rectangle.Top);
                ++index;
                if (index >= pt.Length) { return pt; }
            }

            ptX = equation.GetX(rectangle.Bottom);
            if (rectangle.Left <= ptX && ptX <= rectangle.Right)
            {
                pt[index] = new PointF(ptX, rectangle.Bottom);
                ++index;
                if (index >= pt.Length) { return pt; }
            }

            float ptY = equation.GetY(rectangle.Left);

            if (rectangle.Top <= ptY && ptY <= rectangle.Bottom)
            {
                pt[index] = new PointF(rectangle.Left, ptY);
                ++index;
                if (index >= pt.Length) { return pt; }
            }
            ptY = equation.GetY(rectangle.Right);
            // check left - right , found the line cross left or right line in the rect
            if (rectangle.Top <= ptY && ptY <= rectangle.Bottom)
            {
                pt[index] = new PointF(rectangle.Right, ptY);
                ++index;
                if (index >= pt.Length) { return pt; }
            }
            return pt;
        }

        /// <summary>
        /// Scales the measured pixel distance by distance / pointDistance. For example, calibration
        /// points 100 px apart with distance 2 and measured points 50 px apart give 2 * 50 / 100 =
        /// 1. Returns -1 when the calibration points coincide or either measured point is off the
        /// line.
        /// </summary>
        public double Length(PointF pt1, PointF pt2)  // Measured point
        {
            if (pointDistance == 0) return -1f;

            if (!equation.IsPointInALine(pt1)) return -1;
            
            if (!equation.IsPointInALine(pt2)) return -1;

            return distance * FENNEVAN.Algebra.Point2PointDistance(pt1, pt2) / pointDistance;
        }

        public double Length(float pixel)
        {
            // Unlike the overload above, nothing is checked: a zero pointDistance makes the double
            // division give infinity or NaN.
            return distance * pixel / pointDistance;
        }

        /// <summary>
        /// X and Y give the midpoint of the two calibration points.
        /// </summary>
        public float X
        {
            get { return (pt1.X + pt2.X) / 2; }
        }
        public float Y
        {
            get { return (pt1.Y + pt2.Y) / 2; }
        }
    }

    /// <summary>
    /// the class comparer use for sort (horziontal line)
    /// </summary>
    public class CompareX : Comparer<LineElement>
    {
        /// <summary>
        /// x is larger return 1, x is smaller return -1
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public override int Compare(LineElement x, LineElement y)
        {
            // Lines with slope exactly 0 come first, ordered among themselves by C from largest to
            // smallest.
            if (x.Equation.M == y.Equation.M && x.Equation.M == 0)
            {
                return x.Equation.C - y.Equation.C > 0 ? -1 : x.Equation.C - y.Equation.C == 0 ? 0 : 1;
            }
            if (x.Equation.M == 0) return -1;

            if (y.Equation.M == 0) return 1;

            // All other lines are ordered by the value GetX(0) gives, smallest first.
            float x1 = x.Equation.GetX(0), x2 = y.Equation.GetX(0);

            return x1 - x2 > 0 ? 1 : x1 == x2 ? 0 : -1;
        }
    }
    /// <summary>
    /// the class comparer use for sort (orthogonal line)
    /// </summary>
    public class CompareY : Comparer<LineElement>
    {
        /// <summary>
        /// x is larger return 1, x is smaller return -1
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public override int Compare(LineElement x, LineElement y)
        {
            // Lines with slope exactly 1 come first, ordered by C from smallest to largest; the
            // rest follow, ordered by GetY(0), smallest first.
            if (x.Equation.M == y.Equation.M && x.Equation.M == 1)
            {
                return x.Equation.C - y.Equation.C > 0 ? 1 : x.Equation.C - y.Equation.C == 0 ? 0 : -1;
            }
            if (x.Equation.M == 1) return -1;

            if (y.Equation.M == 1) return 1;

            float x1 = x.Equation.GetY(0), x2 = y.Equation.GetY(0);

            return x1 - x2 > 0 ? 1 : x1 == x2 ? 0 : -1;
        }
    }
}
