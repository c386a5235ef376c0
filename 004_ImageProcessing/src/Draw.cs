using System.Drawing;

namespace ImageProcessing
{
    /// <summary>
    /// Static helpers that work on locked bitmap memory through FastBitmap; every routine locks its
    /// inputs for ReadWrite and unlocks them before returning.
    /// </summary>
    public class Draw
    {
        public static unsafe Bitmap DrawImage(Bitmap background, Bitmap foreground, Color c)
        {
            return DrawImage(background, foreground, c, new Point(0, 0));
        }
        public static unsafe Bitmap DrawImage(Bitmap background, Bitmap foreground, Color c, PointF pt)
        {
            return DrawImage(background, foreground, c, new Point((int)pt.X, (int)pt.Y));
        }
        // background 에 foreground를 그리기
        // foreground 에서 color c의 색상은 제외하고 그리기
        public static unsafe Bitmap DrawImage(Bitmap background, Bitmap foreground, Color c, Point pt)
        {
            // Work on a clone so the background keeps its pixels; the clone is locked separately
            // from the background.
            Bitmap resultImage = (Bitmap)background.Clone();
            FastBitmap innerResultImage = new FastBitmap(resultImage);
            FastBitmap fastbackground = new FastBitmap(background);
            FastBitmap fastforeground = new FastBitmap(foreground);

            // init pixelsize
            int pixelsize = 4;
            // Pixel size comes from the result's format, and the foreground's from its own; formats
            // other than these two keep the default of 4. An alpha the foreground lacks is opaque.
            switch (innerResultImage.PixelFormat)
            {
                case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                    pixelsize = 4;
                    break;
                case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                    pixelsize = 3;
                    break;
            }
            int foresize = fastforeground.PixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb ? 3 : 4;
            byte r = c.R;
            byte g = c.G;
            byte b = c.B;
            // Loops stop at whichever edge comes first, the result's or the foreground's, so a
            // foreground larger than the remaining area is clipped; a part above or left of the
            // result is clipped too.
            for (int y = System.Math.Max(pt.Y, 0); y < resultImage.Height && (y - pt.Y) < foreground.Height; y++)
            {
                for (int x = System.Math.Max(pt.X, 0); x < resultImage.Width && (x - pt.X) < foreground.Width; x++)
                {
                    byte* fPixel = fastforeground.Pixel(x - pt.X, y - pt.Y, foresize);
                    // Bytes are stored B, G, R in memory, so index 0 is compared with blue and
                    // index 2 with red; a match with the key colour leaves the background pixel as
                    // it is.
                    if (!(fPixel[0] == b && fPixel[1] == g && fPixel[2]==r))
                    {
                        byte* rPixel = innerResultImage.Pixel(x, y, pixelsize);
                        for (int i = 0; i < pixelsize; i++) rPixel[i] = i < foresize ? fPixel[i] : (byte)255;
                    }
                }
            }
            // finish memcopy
            innerResultImage.Dispose();
            fastbackground.Dispose();
            fastforeground.Dispose();

            return resultImage;
        }
        /// <summary>
        /// Inverts the result's RGB wherever the foreground pixel differs from tc; the foreground
        /// only acts as a mask.
        /// </summary>
        public static unsafe Bitmap InvColor(Bitmap background, Bitmap foreground, Color tc, Point pt)
        {
            Bitmap resultImage = (Bitmap)background.Clone();
            FastBitmap innerResultImage = new FastBitmap(resultImage);
            FastBitmap fastbackground = new FastBitmap(background);
            FastBitmap fastforeground = new FastBitmap(foreground);

            for (int y = System.Math.Max(pt.Y, 0); y < resultImage.Height && (y - pt.Y) < foreground.Height; y++)
            {
                for (int x = System.Math.Max(pt.X, 0); x < resultImage.Width && (x - pt.X) < foreground.Width; x++)
                {
                    Color fClr = fastforeground.Get(x - pt.X, y - pt.Y);
                    if (!(fClr.R == tc.R && fClr.G == tc.G && fClr.B == tc.B))
                    {
                        // do in inv
                        Color c = innerResultImage.Get(x, y);
                        // Alpha is set to 255 here, so in 32bpp images inverted pixels become
                        // fully opaque; for example (10, 200, 0) becomes (245, 55, 255).
                        c = Color.FromArgb(255 - c.R, 255 - c.G, 255 - c.B);
                        innerResultImage.Set(x, y, c);
                    }
                }
            }
            // finish memcopy
            innerResultImage.Dispose();
            fastbackground.Dispose();
            fastforeground.Dispose();

            return resultImage;
        }

        /// <summary>
        /// Blends along a horizontal gradient: the left edge of the overlay keeps the background
        /// and the right edge moves toward the overlay.
        /// </summary>
        public static unsafe void WeightOpacity(Bitmap background, Bitmap opacObj, Point location, bool isDrawOnBackGround)
        {
            FastBitmap fastbackground = new FastBitmap(background);
            FastBitmap fastOverlay = new FastBitmap(opacObj);
            int pixelsize = FastBitmap.getPixelSize(fastbackground.PixelFormat);
            // Each bitmap is addressed with its own pixel size.
            int opacsize = FastBitmap.getPixelSize(fastOverlay.PixelFormat);
            if (pixelsize == 0 || opacsize == 0)
            {
                fastbackground.Dispose();
                fastOverlay.Dispose();
                return;
            }

            // Width is measured from location to the background's right edge, not the overlay's
            // width; when location.X is at or past that edge, width is zero or negative and the
            // division below has no meaningful result.
            int width = background.Width - location.X;

            for (int y = location.Y; y < background.Height && (y - location.Y) < opacObj.Height; y++)
            {
                for (int x = location.X; x < background.Width && (x - location.X) < opacObj.Width; x++)
                {
                    int xx = x - location.X;
                    int yy = y - location.Y;
                    // Negative offsets are skipped pixel by pixel rather than clipped up front.
                    if (x >= 0 && y >= 0 && xx >= 0 && yy >= 0)
                    {
                        byte* backData = fastbackground.Pixel(x, y, pixelsize);
                        byte* opacData = fastOverlay.Pixel(xx, yy, opacsize);

                        byte[] value = new byte[isDrawOnBackGround ? pixelsize : opacsize];
                        for (int i = 0; i < value.Length; i++)
                        {
                            // The overlay weight is xx/width; with width 100 and xx 25, the values
                            // 200 and 0 give 150. Alpha is blended too when both have it, and an
                            // alpha that only the written bitmap has is kept.
                            value[i] = i < System.Math.Min(pixelsize, opacsize) ? (byte)((double)(backData[i] * (width - xx) + opacData[i] * xx) / (double)width) : isDrawOnBackGround ? backData[i] : opacData[i];
                        }
                        if (isDrawOnBackGround)
                            fastbackground.Pixel(x, y, pixelsize, value);
                        else
                            fastOverlay.Pixel(x-location.X, y-location.Y, opacsize, value);
                    }
                }
            }
            fastbackground.Dispose();
            fastOverlay.Dispose();
        }
    }
}
