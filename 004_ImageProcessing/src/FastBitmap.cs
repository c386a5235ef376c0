/*
 * Gives pointer-level read and write access to a GDI+ bitmap's pixels, and blends one bitmap into
 * another. The constructor locks the whole bitmap for reading and writing, and Dispose unlocks it,
 * so every pointer from Pixel is valid only between those two calls. Pixel works from a
 * caller-given pixel size, while Get and Set choose the size from the format and handle only
 * 24-bit RGB and 32-bit ARGB. The blending and comparison code in Draw and ImageDifferent creates
 * one instance per bitmap and disposes both when it finishes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageProcessing
{
    public class FastBitmap : IDisposable
    {
        private Bitmap bitmap;
        /// <summary>
        /// Non-null only while the bits are locked; after Dispose, the four properties below throw
        /// because they read it.
        /// </summary>
        private BitmapData bitmapData;

        public int Row { get { return bitmapData.Height; } }
        /// <summary>
        /// The stride is the byte length of one row, which GDI+ pads to a multiple of four. For
        /// example, a 24-bit row 5 pixels wide holds 15 bytes of data but has a stride of 16.
        /// </summary>
        public int ScanWidth { get { return bitmapData.Stride; } }
        public int PixelSize { get { return getPixelSize(bitmapData.PixelFormat); } }
        public PixelFormat PixelFormat { get { return bitmapData.PixelFormat; } }

        public FastBitmap(Bitmap bitmap)
        {
            this.bitmap = bitmap;
            // Locking with the bitmap's own format keeps the bytes in that layout, so Get and Set
            // can switch on either format. The lock holds until Dispose.
            bitmapData = this.bitmap.LockBits(new Rectangle(new Point(0, 0), this.bitmap.Size),
                ImageLockMode.ReadWrite, this.bitmap.PixelFormat);
        }

        /// <summary>
        /// Copies pixelSize bytes from value into the pixel, so value needs at least that many
        /// entries. The returned pointer lets the caller keep working on the same pixel.
        /// </summary>
        public unsafe byte* Pixel(int x, int y, int pixelSize, byte[] value)
        {
            byte* pixel = this.Pixel(x, y, pixelSize);
            for (int i = 0; i < pixelSize; i++)
                pixel[i] = value[i];
            return pixel;
        }

        public unsafe byte* Pixel(int x, int y, int pixelSize, byte* value)
        {
            byte* pixel = this.Pixel(x, y, pixelSize);
            for (int i = 0; i < pixelSize; i++)
                pixel[i] = value[i];
            return pixel;
        }

        public unsafe byte* Pixel(int x, int y, int pixelSize)
        {
            // The offset is y*stride + x*pixelSize. With stride 400, x 10, y 2 and size 4, that is
            // 800 + 40 = 840 bytes from Scan0. There is no bounds check, so the caller must keep x
            // and y inside the image and pass the size that matches the format.
            byte* pixel = ((byte*)bitmapData.Scan0)
                + (y * bitmapData.Stride) + (x * pixelSize);
            return pixel;
        }

        public unsafe Color Get(int x, int y)
        {
            Color c = Color.Black;
            byte* pixel = default(byte*);
            switch (PixelFormat)
            {
                case PixelFormat.Format24bppRgb:
                    pixel = ((byte*)bitmapData.Scan0) + (y * bitmapData.Stride) + (x * 3);
                    // Memory holds the channels as blue, green, red and then alpha, so the indices
                    // are reversed when building the Color.
                    c = Color.FromArgb(pixel[2], pixel[1], pixel[0]);
                    break;
                case PixelFormat.Format32bppArgb:
                    pixel = ((byte*)bitmapData.Scan0) + (y * bitmapData.Stride) + (x * 4);
                    c = Color.FromArgb(pixel[3], pixel[2], pixel[1], pixel[0]);
                    break;
                // Indexed formats fall through, so Get returns Black for them.
                case PixelFormat.Format8bppIndexed:
                    break;
                case PixelFormat.Format1bppIndexed:
                    break;
            }

            return c;
        }

        public unsafe void Set(int x, int y, Color c)
        {
            byte* pixel = default(byte*);
            switch (bitmap.PixelFormat)
            {
                case PixelFormat.Format24bppRgb:
                    pixel = ((byte*)bitmapData.Scan0)
                        + (y * bitmapData.Stride) + (x * 3);
                    pixel[2] = c.R;
                    pixel[1] = c.G;
                    pixel[0] = c.B;
                    break;
                case PixelFormat.Format32bppArgb:
                    pixel = ((byte*)bitmapData.Scan0)
                        + (y * bitmapData.Stride) + (x * 4);
                    pixel[3] = c.A;
                    pixel[2] = c.R;
                    pixel[1] = c.G;
                    pixel[0] = c.B;
                    break;
                // Set ignores indexed formats and leaves the pixel unchanged.
                case PixelFormat.Format8bppIndexed:
                    break;
                case PixelFormat.Format1bppIndexed:
                    break;
            }
        }

        /// <summary>
        /// The finalizer unlocks as well, so an instance that is not disposed still releases its
        /// lock. By then the bitmap may be disposed or finalized itself, and has no lock left.
        /// </summary>
        ~FastBitmap()
        {
            try
            {
                Dispose();
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// UnlockBits runs on the first call only, so a second Dispose does nothing; GC.Collect
        /// forces a full collection every time.
        /// </summary>
        public void Dispose()
        {
            if (bitmapData != null) bitmap.UnlockBits(bitmapData);
            bitmapData = null;
            GC.Collect();
            GC.SuppressFinalize(this);
        }
        public static int getPixelSize(PixelFormat format)
        {
            switch (format)
            {
                case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                    return 4;
                case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                    return 3;

            }
            // A result of 0 marks a format the blending code cannot address, and the callers check
            // for it.
            return 0;
        }

        public static void DrawOpacity(Bitmap background, Bitmap opacObj, Point location)
        {
            // With false, the averaged result is written into opacObj, and the background is left
            // unchanged.
            DrawOpacity(background, opacObj, location, false);
        }
        
        public static unsafe void DrawOpacity(Bitmap background, Bitmap opacObj, Point location, bool isDrawOnBackGround)
        {
            FastBitmap fastbackground = new FastBitmap(background);
            FastBitmap fastOverlay = new FastBitmap(opacObj);
            int pixelsize = getPixelSize(fastbackground.PixelFormat);
            // Each bitmap is addressed with its own pixel size.
            int opacsize = getPixelSize(fastOverlay.PixelFormat);
            if (pixelsize == 0 || opacsize == 0)
            {
                fastbackground.Dispose();
                fastOverlay.Dispose();
                // Both locks are released before the early return, so the bitmaps stay usable.
                return;
            }

            for (int y=location.Y; y<background.Height && (y-location.Y) < opacObj.Height; y++)
            {
                for (int x = location.X; x < background.Width && (x - location.X) < opacObj.Width; x ++)
                {
                    // The loops begin at location even when it is negative, and this test skips
                    // the positions outside the background. The upper bounds already stop at
                    // whichever edge comes first.
                    if (x >= 0 && y >= 0 && (x-location.X) >= 0 && (y-location.Y) >= 0)
                    {
                        byte* backData = fastbackground.Pixel(x, y, pixelsize);
                        byte* opacData = fastOverlay.Pixel(x-location.X ,y-location.Y, opacsize);

                        byte[] value = new byte[isDrawOnBackGround ? pixelsize : opacsize];
                        for (int i = 0; i < value.Length; i++)
                        {
                            // An even average per channel, rounded down, for example (255 + 0) / 2
                            // = 127. An alpha that only the written bitmap has is kept.
                            value[i] = i < Math.Min(pixelsize, opacsize) ? (byte)((backData[i] + opacData[i])/2) : isDrawOnBackGround ? backData[i] : opacData[i];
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
