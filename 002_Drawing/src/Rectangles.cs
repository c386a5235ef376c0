using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Drawing
{
    public class Rectangles : Default
    {
        #region Filling(칠하기)

        /// <summary>
        /// 영역 채우기
        /// </summary>
        public static Bitmap Fill(Size size, Color[] c)
        {
            var result = new Bitmap(size.Width, size.Height);
            // Colors are laid out on a numSize x numSize grid, where numSize is the square root
            // rounded down, raised by one when that is not exact. For example, 3 colors give 1,
            // then 1*1 != 3 gives 2, a 2x2 grid with 1 cell left unfilled.
            var numSize = (int)Math.Floor(Math.Sqrt(c.Length));
            if (numSize * numSize != c.Length) numSize++;
            int index = 0;

            // i walks columns (x) and j walks rows (y), so colors fill the first column top to
            // bottom before moving right. Each cell rectangle keeps the full bitmap size and is
            // clipped at the edge, so later cells paint over the lower-right part of earlier ones.
            // An empty array leaves the bitmap transparent.
            for (int i = 0; i < numSize && index < c.Length; i++)
                for (int j = 0; j < numSize && index < c.Length; j++)
                    Fill(result, new SolidBrush(c[index++]), new Rectangle(i * size.Width / numSize, j * size.Height / numSize, size.Width, size.Height));

            return result;
        }

        /// <summary>
        /// 영역 색 채우기
        /// </summary>
        public static Bitmap Fill(Size size, Color c) { return Fill(size, new Color[] { c }); }

        /// <summary>
        /// 그림에서 영역 색 채우기
        /// </summary>
        public static void Fill(Bitmap bitmap, Color c)
        {
            Fill(bitmap, new SolidBrush(c), new Rectangle(0, 0, bitmap.Width, bitmap.Height));
        }

        /// <summary>
        /// 영역 채우기
        /// </summary>
        public static void Fill(Bitmap bitmap, Brush brush, Rectangle rect)
        {
            // The Graphics is created and disposed on every call. The brush is not disposed here
            // and stays with the caller.
            var g = Graphics.FromImage(bitmap);
            g.FillRectangle(brush, rect);
            g.Dispose();
        }

        /// <summary>
        /// 내부 경계 색 채우기
        /// </summary>
        public static Bitmap FillWithInnerBorder(Size s, Color c) { return FillWithInnerBorder(s, c, 1f, Default.color); }

        /// <summary>
        /// 내부 경계 색 채우기
        /// </summary>
        public static Bitmap FillWithInnerBorder(Size s, Color c, float boderwidth, Color border)
        {
            // The fill is drawn first so that the border stroke lands on top of it.
            var result = Fill(s, c);
            InnerBoder(result, boderwidth, border);
            return result;
        }

        /// <summary>
        /// 내부 경계 색 채우기
        /// </summary>
        public static void FillWithInnerBorder(Bitmap bitmap, Brush brush, Rectangle rect) { FillWithInnerBorder(bitmap, brush, rect, Default.color, 1f); }

        /// <summary>
        /// 내부 경계 색 채우기
        /// </summary>
        public static void FillWithInnerBorder(Bitmap bitmap, Brush brush, Rectangle rect, Color boderColor, float boderWidth)
        {
            Fill(bitmap, brush, rect);
            InnerBoder(bitmap, boderWidth, boderColor);
        }

        #endregion

        #region 그림 경계 그리기

        /// <summary>
        /// 내부 경계 그리기
        /// </summary>
        public static Bitmap InnerBoder(Size s, float width, Color c)
        {
            var result = new Bitmap(s.Width, s.Height);
            InnerBoder(result, width, c);
            return result;
        }

        /// <summary>
        /// 내부 경계 그리기
        /// </summary>
        public static void InnerBoder(Bitmap b, float width, Color c)
        {
            // The rectangle is shrunk by the pen width so the stroke stays inside the bitmap. For
            // a 100x100 bitmap with width 4, this draws (0,0,96,96). The cast truncates a
            // fractional width.
            Draw(b, new Rectangle(0, 0, (int)(b.Width - width), (int)(b.Height - width)), new Pen(c, width));
        }

        /// <summary>
        /// 외부 경계 그리기
        /// </summary>
        public static void OuterBoder(Bitmap b, float width, Color c)
        {
            // The rectangle is grown by the width on every side, so most of the stroke falls
            // outside the bitmap and is clipped.
            Draw(b, new Rectangle((int)(-width), (int)(-width), (int)(b.Width + 2 * width), (int)(b.Height + 2 * width)), new Pen(c, width));
        }

        /// <summary>
        /// 외부 경계 그리기
        /// </summary>
        public static void OuterBoder(Bitmap b, Rectangle r, float width, Color c)
        {
            // The same outward growth as above, measured from r instead of from the whole bitmap.
            // For r=(10,10,20,20) and width 2, this gives (8,8,24,24).
            Draw(b, new Rectangle((int)(r.Location.X - width), (int)(r.Location.Y - width), (int)(r.Width + 2 * width), (int)(r.Height + 2 * width)), new Pen(c, width));
        }

        #endregion

        #region 테두리 그리기(Draw)

        /// <summary>
        /// 영역 색으로 테두리 그리기
        /// </summary>
        public static Bitmap Draw(Size size, Color c)
        {
            var result = new Bitmap(size.Width, size.Height);
            Draw(result, new Rectangle(0, 0, size.Width, size.Height), c);
            return result;
        }

        /// <summary>
        /// 영역 색으로 테두리 그리기
        /// </summary>
        public static void Draw(Bitmap b, Rectangle r, Color c)
        {
            // A fixed 2-pixel pen is used. The pen created here is not disposed.
            Draw(b, r, new Pen(c, 2f));
        }

        /// <summary>
        /// 경계 그리기
        /// </summary>
        public static void Draw(Bitmap b, Rectangle r, Pen pen)
        {
            Graphics g = Graphics.FromImage(b);
            g.DrawRectangle(pen, r);
            g.Dispose();
        }

        #endregion

        /// <summary>
        /// 영역의 끝에 위치해있는 지 알려주는 함수
        /// </summary>
        public static bool IsInside(Rectangle rect, Point point)
        {
            // A point lying exactly on the right or bottom edge counts as inside, because
            // Rectangle.Right and Bottom are exclusive.
            if (point.X == rect.Right && rect.Top <= point.Y && point.Y <= rect.Bottom) return true;
            if (point.Y == rect.Bottom && rect.Left <= point.X && point.X <= rect.Right) return true;
            // A 5x5 box is used instead of a single pixel, so points up to 4 pixels above or left
            // of the rectangle also report true.
            return rect.IntersectsWith(new Rectangle(point, new Size(5, 5)));
        }

        /// <summary>
        /// 사각형을 점의 좌표만큼 Left Top으로 옮기기
        /// </summary>
        public static Rectangle ShiftTopLeft(Rectangle rect, Point point)
        {
            // The point is subtracted from the location, while the size is kept.
            return new Rectangle(Points.ShiftLeft(rect.Location, point), rect.Size);
        }

        #region 객체 형변환

        /// <summary>
        /// These private helpers share their names with the System.Drawing types, so inside this
        /// class the bare names Rectangle(...) and RectangleF(...) call these methods.
        /// </summary>
        private static RectangleF RectangleF(Rectangle rect) { return NewF(rect); }
        private static Rectangle Rectangle(RectangleF rect) { return New(rect); }

        #endregion

        /// <summary>
        /// 두 좌표를 이용해 사각형을 생성한다.
        /// </summary>
        public static Rectangle New(Point p1, Point p2)
        {
            int width, height, x, y;

            // Width and height are absolute differences and x, y are the minimums, so the corners
            // may be given in any order. The result is always non-negative in size.
            width = Math.Abs(p1.X - p2.X);
            height = Math.Abs(p1.Y - p2.Y);
            x = Math.Min(p1.X, p2.X);
            y = Math.Min(p1.Y, p2.Y);

            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// 사각형을 실수형 사각형으로 변환
        /// </summary>
        public static RectangleF NewF(Rectangle rect)
        {
            return new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>
        /// 실수형 사각형을 정수형 사각형으로 변환
        /// </summary>
        public static Rectangle New(RectangleF rect)
        {
            // Adding 0.5 and truncating rounds half up for non-negative values. Negative values
            // round toward zero after the shift, so -1.7 becomes -1.
            return new Rectangle((int)(rect.X + 0.5), (int)(rect.Y + 0.5), (int)(rect.Width + 0.5), (int)(rect.Height + 0.5));
        }

        /// <summary>
        /// 문자열을 이용해 실수형 사각형을 생성한다.
        /// </summary>
        public static RectangleF NewF(string message)
        {
            RectangleF result = new RectangleF();
            // Assumes the text is wrapped in one leading and one trailing bracket character, as in
            // RectangleF.ToString(), for example "{X=1,Y=2,Width=3,Height=4}". A string shorter
            // than 2 characters throws.
            message = message.Remove(0, 1);
            message = message.Remove(message.Length - 1, 1);

            string[] s1 = message.Split(','), s2;

            foreach (string item in s1)
            {
                s2 = item.Split('=');
                if (s2[0].Equals("X")) result.X = (float)Convert.ToDouble(s2[1]);
                else if (s2[0].Equals("Y")) result.Y = (float)Convert.ToDouble(s2[1]);
                else if (s2[0].Equals("Width")) result.Width = (float)Convert.ToDouble(s2[1]);
                else if (s2[0].Equals("Height")) result.Height = (float)Convert.ToDouble(s2[1]);
            }

            return result;
        }

        /// <summary>
        /// 문자열을 이용해 정수형 사각형을 생성하는 함수
        /// </summary>
        public static Rectangle New(string message) { return New(NewF(message)); }

        /// <summary>
        /// 좌표와 크기를 이용해서 사각형을 생성한다.
        /// </summary>
        public static Rectangle New(Point center, Size size)
        {
            return New(NewF(Points.NewF(center), size));
        }

        /// <summary>
        /// 좌표와 크기를 이용해서 사각형을 생성한다.
        /// </summary>
        public static RectangleF NewF(PointF center, SizeF size)
        {
            // The center is moved by half the size to reach the top-left corner. Center (10,10)
            // with size 4x6 gives location (8,7).
            return new RectangleF(Points.Shift(center, new PointF(-size.Width / 2, -size.Height / 2)), size);
        }

        /// <summary>
        /// 사각형의 네 꼭지점의 좌표를 구하는 함수
        /// </summary>
        public static PointF[] GetPoints(RectangleF r)
        {
            // Corners run clockwise in screen coordinates: top-left, top-right, bottom-right,
            // bottom-left.
            PointF[] pf = new PointF[4];

            pf[0] = r.Location;
            pf[1] = Points.Shift(r.Location, new PointF(r.Width, 0));
            pf[2] = Points.Shift(r.Location, new PointF(r.Width, r.Height));
            pf[3] = Points.Shift(r.Location, new PointF(0, r.Height));

            return pf;
        }

        /// <summary>
        /// 뒤집기 함수(정상화!)
        /// </summary>
        public static RectangleF Flip(RotateFlipType type, RectangleF r, float width, float height)
        {
            RectangleF result = new RectangleF(r.Location, r.Size);
            // Only Rotate180FlipX changes anything, and it mirrors vertically. For height 100 and
            // r.Y=10, Height=20, Bottom is 30 and the new Y is 70. Every other type, and width, is
            // ignored.
            if (type == RotateFlipType.Rotate180FlipX) result.Y = height - result.Bottom;

            return result;
        }

        /// <summary>
        /// 뒤집기 함수(정상화!)
        /// </summary>
        public static Rectangle Flip(RotateFlipType type, Rectangle r, int width, int height)
        {
            return New(Flip(type, RectangleF(r), width, height));
        }

        /// <summary>
        /// 사각형 정규화_복원
        /// </summary>
        public static Rectangle Scale(RectangleF r, int width, int height)
        {
            // This is the inverse of Ratio. Components are truncated, not rounded, so a round trip
            // can lose one pixel.
            return new Rectangle((int)(r.X * width), (int)(r.Y * height), (int)(r.Width * width), (int)(r.Height * height));
        }

        /// <summary>
        /// 사각형 정규화
        /// </summary>
        public static RectangleF Ratio(Rectangle r, int width, int height)
        {
            // Divides by the reference size, giving values in 0..1 for a rectangle inside it. A
            // zero width or height yields Infinity or NaN rather than an exception.
            return new RectangleF((float)r.X / width, (float)r.Y / height, (float)r.Width / width, (float)r.Height / height);
        }

        /// <summary>
        /// 사각형 정규화
        /// </summary>
        public static RectangleF Ratio(Rectangle r, PictureBox newSize)
        {
            return Ratio(r, newSize.Width, newSize.Height);
        }

        /// <summary>
        /// 사각형 정규화
        /// </summary>
        public static RectangleF Ratio(Rectangle r, Size newSize)
        {
            return Ratio(r, newSize.Width, newSize.Height);
        }

        /// <summary>
        /// screen -> client
        /// </summary>
        public static Rectangle ToClient(Rectangle r, PictureBox b)
        {
            // Both corners are converted separately and New rebuilds the rectangle from them, so
            // the result stays normalized.
            Point p1 = b.PointToClient(new Point(r.X, r.Y)), p2 = b.PointToClient(new Point(r.Right, r.Bottom));
            return New(p1, p2);
        }
    }
}
