/*
 * Converts, shifts, scales, parses and averages points, moving between integer Point and float
 * PointF. Integer overloads widen to PointF through the private converters, compute in floats, and
 * round back through Point(PointF). Scale multiplies a 0–1 position by a size, and Ratio divides
 * by one. The class holds no state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Drawing
{
    public class Points
    {
        #region 객체 형변환

        /// <summary>
        /// Rounds by adding 0.5 and truncating toward zero, so 2.5 becomes 3 but -1.7 becomes -1
        /// rather than -2.
        /// </summary>
        private static Point Point(PointF p) { return new Point((int)(p.X + 0.5), (int)(p.Y + 0.5)); }
        private static PointF PointF(Point p) { return new PointF(p.X, p.Y); }

        #endregion


        /// <summary>
        /// 정규화 되어있는 PointF를 정규화 되지 않은 Point로 변환
        /// </summary>
        public static Point New(PointF p) { return Point(p); }

        /// <summary>
        /// 정규화 되지 않은 Point를 정규화된 PointF로 변환
        /// </summary>
        public static PointF NewF(Point p) { return PointF(p); }

        /// <summary>
        /// 문자열을 이용해 정규화 되어있는 PointF를 생성시키는 함수
        /// </summary>
        public static PointF NewF(string message)
        {
            PointF result = new PointF();
            // Drops the first and last characters, such as the braces of "{X=1.5, Y=2}", before
            // splitting into key=value pairs.
            message = message.Remove(0, 1);
            message = message.Remove(message.Length - 1, 1);

            string[] s1 = message.Split(','), s2;

            foreach (string item in s1)
            {
                s2 = item.Split('=');
                if (s2[0].Contains("X")) result.X = (float)Convert.ToDouble(s2[1]);
                else if (s2[0].Contains("Y")) result.Y = (float)Convert.ToDouble(s2[1]);
            }

            return result;
        }

        /// <summary>
        /// Shift adds p2 to p1. ShiftLeft subtracts it, and its SizeF overloads subtract the size,
        /// moving the point left and up.
        /// </summary>
        public static Point Shift(Point p1, Point p2) { return Point(ShiftRight(PointF(p1), PointF(p2))); }

        /// <summary>
        /// Shift and ShiftRight both add the two points component by component.
        /// </summary>
        public static PointF Shift(PointF p1, PointF p2) { return ShiftRight(p1, p2); }

        public static PointF ShiftRight(PointF p1, PointF p2) { return new PointF(p1.X + p2.X, p1.Y + p2.Y); }

        public static Point ShiftLeft(Point p1, Point p2) { return Point(ShiftLeft(PointF(p1), PointF(p2))); }

        public static Point ShiftLeft(Point p1, SizeF s) { return Point(ShiftLeft(PointF(p1), s)); }

        public static PointF ShiftLeft(PointF p1, SizeF s) { return ShiftLeft(p1, new PointF(s.Width, s.Height)); }

        public static PointF ShiftLeft(PointF p1, PointF p2) { return new PointF(p1.X - p2.X, p1.Y - p2.Y); }

        public static Point ShiftCenter(Point topLeft, Size s) { return Point(ShiftCenter(PointF(topLeft), s)); }

        public static Point ShiftCenter(Point topLeft, SizeF s) { return Point(ShiftCenter(PointF(topLeft), s)); }

        /// <summary>
        /// Subtracts half the size, turning a center into a top-left corner; (10,10) with size 4x6
        /// gives (8,7).
        /// </summary>
        public static PointF ShiftCenter(PointF topLeft, SizeF s) { return ShiftLeft(topLeft, new PointF(s.Width / 2, s.Height / 2)); }

        /// <summary>
        /// 스켈일
        /// </summary>
        public static Point Scale(PointF p, int width, int height) { return Point(Scale(p, (double)width, (double)height)); }

        public static PointF Scale(Point p, double width, double height) { return Scale(PointF(p), width, height); }

        /// <summary>
        /// Scales a 0–1 position to pixels; (0.5,0.25) with 200x100 gives (100,25), and the int
        /// overload above rounds it.
        /// </summary>
        public static PointF Scale(PointF p, double width, double height) { return new PointF((float)(p.X * width), (float)(p.Y * height)); }

        public static float[] ToArray(PointF[] pf)
        {
            // Interleaves coordinates as X0,Y0,X1,Y1, so n points give 2n floats.
            float[] result = new float[pf.Length * 2];
            for (int i = 0; i < pf.Length; i++) { result[i * 2] = pf[i].X; result[i * 2 + 1] = pf[i].Y; }
            return result;
        }

        public static float[] ToArray(PointF p1, PointF p2) { return ToArray(new PointF[] { p1, p2 }); }

        /// <summary>
        /// 중심 최표 구하기
        /// </summary>
        public static Point Center(int x1, int y1, int x2, int y2) { return Center(new Point(x1, y1), new Point(x2, y2)); }

        /// <summary>
        /// 중심 좌표 구하기
        /// </summary>
        public static Point Center(Point p1, Point p2) { return Point(Center((double)p1.X, (double)p1.Y, (double)p2.X, (double)p2.Y)); }

        public static PointF Center(PointF p1, PointF p2) { return Center(p1.X, p1.Y, p2.X, p2.Y); }

        public static PointF Center(double p1x, double p1y, double p2x, double p2y) { return new PointF((float)((p1x + p2x) / 2), (float)((p1y + p2y) / 2)); }

        /// <summary>
        /// 좌표들의 평균값 얻기
        /// </summary>
        public static PointF Center(PointF[] points)
        {
            double[] px = new double[points.Length], py = new double[points.Length];
            for (int i = 0; i < points.Length; i++) { px[i] = points[i].X; py[i] = points[i].Y; }

            return Center(px, py);
        }

        /// <summary>
        /// 좌표들의 평균값 얻기
        /// </summary>
        public static PointF Center(double[] px, double[] py)
        {
            double dpx = 0, dpy = 0;
            // Returns the origin when either array is empty, which avoids dividing by zero below.
            // Each axis is divided by its own array length.
            if (px.Length <= 0 || py.Length <= 0) return new PointF(0, 0);

            foreach (var item in px)
                dpx += item;

            foreach (var item in py)
                dpy += item;

            return new PointF((float)(dpx / px.Length), (float)(dpy / py.Length));
        }

        /// <summary>
        /// 뒤집기 함수(정상화!)
        /// </summary>
        public static PointF Flip(RotateFlipType type, PointF p, float width, float height)
        {
            PointF result = new PointF(p.X, p.Y);
            // Only Rotate180FlipX changes the point, mirroring Y within height; width is not read,
            // and every other type returns an unchanged copy.
            if (type == RotateFlipType.Rotate180FlipX) result.Y = height - result.Y;

            return result;
        }

        public static Point Flip(RotateFlipType type, Point p, int width, int height)
        {
            return Point(Flip(type, PointF(p), width, height));
        }

        public static PointF Ratio(Point p, int width, int height)
        {
            // Float division, so a zero width or height yields infinity or NaN rather than
            // throwing.
            return new PointF((float)p.X / width, (float)p.Y / height);
        }
    }
}
