using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace Drawing
{
    /// <summary>
    /// 그림관련 함수들
    /// </summary>
    public class Images : Default
    {
        /// <summary>
        /// 로컬 디스크의 그림을 가져오기 위한 함수. 만약에 파일명이 유효하지 않다면 null 이미지를 반환시킴
        /// </summary>
        public static Bitmap Open(string filename) { return File.Exists(filename) ? new Bitmap(filename) : DrawNull(""); }

        /// <summary>
        /// 그림이 없을 경우, null 이미지를 만들어 냄
        /// </summary>
        public static Bitmap DrawNull(string message) { return DrawNull(message, 300, 300); }

        /// <summary>
        /// 그림이 없을 경우, null 이미지를 만들어 냄
        /// </summary>
        public static Bitmap DrawNull(string message, int width, int height)
        {
            // -1 is a sentinel for the 300-pixel default size. Other non-positive values reach the
            // Bitmap constructor, which throws.
            if (width == -1) width = 300;
            if (height == -1) height = 300;
            var result = new Bitmap(width, height);

            Graphics g = Graphics.FromImage(result);
            g.FillRectangle(new SolidBrush(Color.Black), 0, 0, width, height);
            // The border is drawn at full width and height, so its right and bottom strokes partly
            // fall outside the bitmap.
            g.DrawRectangle(new Pen(Color.Red, 2f), 0, 0, width, height);
            g.DrawLine(new Pen(Color.Red, 2f), 0, 0, width, height);
            g.DrawLine(new Pen(Color.Red, 2f), 0, height, width, 0);
            g.DrawString(message, new Font(FontFamily.GenericSansSerif, 10), new SolidBrush(Color.White), new PointF(0, 0));
            g.Dispose();

            return result;
        }

        /// <summary>
        /// 그림 자르기
        /// </summary>
        public static Bitmap Crop(Bitmap b, Rectangle r)
        {
            // The output size is r's size. Any part of r outside b is left transparent.
            Bitmap cropped = new Bitmap(r.Width, r.Height);
            Graphics g = Graphics.FromImage(cropped);
            g.DrawImage(b, new Rectangle(0, 0, r.Width, r.Height), r, GraphicsUnit.Pixel);
            g.Dispose();

            return cropped;
        }

        /// <summary>
        /// 수평결합
        /// </summary>
        public static Bitmap ConcatenateHorizontal(Bitmap left, Bitmap right, Point offset)
        {
            // offset.X widens the canvas and moves right horizontally. The height covers right
            // shifted by |offset.Y| and left shifted down by a negative offset.Y.
            Bitmap outputImage = new Bitmap(left.Width + right.Width + offset.X, Math.Max(left.Height + Math.Max(0, -offset.Y), right.Height + Math.Abs(offset.Y)));

            Graphics g = Graphics.FromImage(outputImage);

            // A negative offset.Y pushes both images down by -offset.Y, so right lands at y=0 and
            // left at y=-offset.Y. With a positive offset, left sits at 0 and right at offset.Y.
            int offsetY = Math.Max(0, -offset.Y);
            g.DrawImage(left, new Rectangle(0, offsetY, left.Width, left.Height));
            g.DrawImage(right, new Rectangle(left.Width + offset.X, offsetY + offset.Y, right.Width, right.Height));
            g.Dispose();

            return outputImage;
        }

        /// <summary>
        /// 수평결합
        /// </summary>
        public static Bitmap ConcatenateHorizontal(Bitmap left, Bitmap right) { return ConcatenateHorizontal(left, right, new Point(0, 0)); }

        /// <summary>
        /// 수직결합
        /// </summary>
        public static Bitmap ConcatenateVertical(Bitmap top, Bitmap bottom)
        {
            Bitmap outputImage = new Bitmap(Math.Max(top.Width, bottom.Width), top.Height + bottom.Height);

            Graphics g = Graphics.FromImage(outputImage);
            // Each image is drawn at its pixel size, whatever its DPI.
            g.DrawImage(top, new Rectangle(0, 0, top.Width, top.Height));
            g.DrawImage(bottom, new Rectangle(0, top.Height, bottom.Width, bottom.Height));
            g.Dispose();

            return outputImage;
        }

        /// <summary>
        /// Draw image top-right
        /// </summary>
        public static void DrawImageTopsRight(Bitmap background, Bitmap top) { Draw(background, top, new Point(background.Width - top.Width, 0)); }

        /// <summary>
        /// Background에 입력으로 들어온 top Image를 출력
        /// </summary>
        public static void Draw(Bitmap background, Bitmap top, Point pt)
        {
            Graphics g = Graphics.FromImage(background);
            g.DrawImage(top, pt);
            g.Dispose();
        }

        /// <summary>
        /// 경계선 굵기를 받아옴
        /// </summary>
        public static int LineWidth(Bitmap b)
        {
            // Uses 1% of the shorter side with integer division, so a bitmap smaller than 200
            // pixels gets 1. For 450x300 the result is 3.
            var result = Math.Min(b.Width, b.Height) / 100;
            return result <= 0 ? 1 : result;
        }

        /// <summary>
        /// 네모 크기
        /// </summary>
        public static Size SquareSize(Bitmap b) { return new Size(LineWidth(b) * 2, LineWidth(b) * 2); }

        /// <summary>
        /// 가운데 위치에 있는 색을 추출함
        /// </summary>
        public static Color CenterColor(Bitmap b) { return b.GetPixel(b.Width / 2, b.Height / 2); }

        /// <summary>
        /// 포멧 변환 함수
        /// </summary>
        public static Bitmap ConvertTo(Bitmap b, PixelFormat format)
        {
            // Bitmap and Graphics.FromImage throw for indexed pixel formats, so format must be
            // non-indexed.
            Bitmap tempBmp = new Bitmap(b.Width, b.Height, format);
            Graphics g = Graphics.FromImage(tempBmp);
            g.DrawImage(b, new Rectangle(0, 0, tempBmp.Width, tempBmp.Height), new Rectangle(0, 0, b.Width, b.Height), GraphicsUnit.Pixel);
            g.Dispose();

            return tempBmp;
        }

        /// <summary>
        /// 24비트로 변환 함수
        /// </summary>
        public static Bitmap ConvertTo24Bit(Bitmap b) { return ConvertTo(b, PixelFormat.Format24bppRgb); }
    }
}
