/*
 * Plane geometry helpers: Euclidean distance, a collinearity test, an on-segment test and linear
 * interpolation. The PointF overloads only unpack coordinates and forward to the double versions.
 * Both point tests compare sums of distances rounded to six decimals, instead of using cross
 * products.
 */
using System;
using System.Drawing;

namespace FENNEVAN
{
    public class Algebra
    {
        public static double Point2PointDistance(PointF p1, PointF p2)
        {
            return Point2PointDistance(p1.X, p1.Y, p2.X, p2.Y);
        }

        public static double Point2PointDistance(double p1x, double p1y, double p2x, double p2y)
        {
            return Math.Sqrt(Math.Pow(p1x - p2x, 2) +
                Math.Pow(p1y - p2y, 2));
        }

        public static bool ThreePointsInALine(PointF p1, PointF p2, PointF p3)
        {
            return ThreePointsInALine(p1.X, p1.Y, p2.X, p2.Y, p3.X, p3.Y);
        }

        public static bool ThreePointsInALine(double p1x, double p1y, double p2x, double p2y, double p3x, double p3y)
        {
            double d12 = Point2PointDistance(p1x, p1y, p2x, p2y);
            double d23 = Point2PointDistance(p2x, p2y, p3x, p3y);
            double d13 = Point2PointDistance(p1x, p1y, p3x, p3y);

            double big = Math.Max(Math.Max(d12, d23), d13);
            double a = 0, b = 0; 
            
            // The longest side is compared with the sum of the other two. For example,
            // (0,0),(1,1),(2,2) gives d13=2.828 as big and d12+d23=2.828, so the points count as
            // collinear.
            if (big == d12)
            {
                a = d23; b = d13;
            }
            else if (big == d23)
            {
                a = d12; b = d13;
            }
            else
            {
                a = d12; b = d23;
            }

            if (Math.Round(big, 6) == Math.Round(a + b, 6))
                return true;

            return false;
        }

        public static bool PointInALine(double px, double py, double l1x, double l1y, double l2x, double l2y)
        {
           double d1 = Point2PointDistance(px, py, l1x, l1y);
            double d2 = Point2PointDistance(l1x, l1y, l2x, l2y);
            double d3 = Point2PointDistance(px, py, l2x, l2y);

            double big = Math.Max(Math.Max(d1, d2), d3);

            // Requiring d2 to be the largest keeps the point between the endpoints. For p=(1,0) on
            // (0,0)-(2,0), 1+1=2 and the test passes, while p=(3,0) makes d1=3 the largest and the
            // test fails.
            if ((big == d2) && Math.Round(d2, 6) == Math.Round(d1 + d3, 6)) 
            { 
                return true;
            }
            else
                return false;
        }

        public static double Interpolate(double range1, double range2, double value1, double value2, double x)
        {
            return value1 + Interpolate(range1, range2, value2 - value1, x);
        }

        public static double Interpolate(double range1, double range2, double valuediff, double x)
        {
            // A zero-width range adds no offset, so the five-argument overload returns value1. x
            // is not clamped: for range 0..10 and values 100..200, x=5 gives 150 and x=20 gives
            // 300.
            if (range1 == range2)
                return 0;

            return ((x - range1) * valuediff / (range2 - range1));
        }
    }
}
