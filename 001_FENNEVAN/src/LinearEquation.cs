using System;
using System.Drawing;

namespace FENNEVAN
{
    /// <summary>
    /// The straight line y = M x + C through two points. A vertical line has M infinite and C
    /// holding its X.
    /// </summary>
    public class LinearEquation
    {
        private PointF pt1;
        private PointF pt2;
        private float m;
        private float c;

        public LinearEquation(PointF pt1, PointF pt2)
        {
            this.pt1 = pt1;
            this.pt2 = pt2;
            if (pt1.X == pt2.X)
            {
                m = float.PositiveInfinity;
                c = pt1.X;
            }
            else
            {
                m = (pt2.Y - pt1.Y) / (pt2.X - pt1.X);
                c = pt1.Y - m * pt1.X;
            }
        }

        public float M { get { return m; } }
        public float C { get { return c; } }

        private bool IsVertical { get { return float.IsInfinity(m); } }

        /// <summary>
        /// X at the given Y; a horizontal line has none and gives NaN.
        /// </summary>
        public float GetX(float y)
        {
            if (IsVertical) return c;
            if (m == 0) return float.NaN;
            return (y - c) / m;
        }

        /// <summary>
        /// Y at the given X; a vertical line has none and gives NaN.
        /// </summary>
        public float GetY(float x)
        {
            if (IsVertical) return float.NaN;
            return m * x + c;
        }

        public bool IsPointInALine(PointF point)
        {
            return Algebra.ThreePointsInALine(pt1, pt2, point);
        }

        /// <summary>
        /// Left is the smaller X at the point's height; for a horizontal line it is above (the
        /// smaller Y, as on screen).
        /// </summary>
        public bool IsPointOnTheLeft(PointF point)
        {
            if (m == 0) return point.Y < c;
            return point.X < GetX(point.Y);
        }

        /// <summary>
        /// The point where both lines meet; parallel lines give NaN coordinates.
        /// </summary>
        public PointF CrossingPoint(LinearEquation other)
        {
            if (IsVertical && other.IsVertical || m == other.m)
                return new PointF(float.NaN, float.NaN);
            if (IsVertical) return new PointF(c, other.GetY(c));
            if (other.IsVertical) return new PointF(other.c, GetY(other.c));
            float x = (other.c - c) / (m - other.m);
            return new PointF(x, GetY(x));
        }
    }
}
