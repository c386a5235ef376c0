using System;
using System.Drawing;
using System.ComponentModel;

namespace ImageProcessing
{
    public class ImageDifferent
    {
        /// <summary>
        /// Searches every offset where the whole overlay lies on the background, so a sliver of
        /// overlap at an edge cannot score as a match.
        /// </summary>
        public static Point LessDifferent(Bitmap background, Bitmap opacObj, BackgroundWorker bw)
        {
            return LessDifferent(background, opacObj, new Point(0, 0), new Point(background.Width - opacObj.Width + 1, background.Height - opacObj.Height + 1), bw);
        }
        public static Point LessDifferent(Bitmap background , Bitmap opacObj, Point location, Point endlocation, BackgroundWorker bw)
        {
            // Start at 1000, above the largest possible mean difference of 255, so the first
            // scored position always replaces it; an error result of -1 would win.
            double least = 1000;
            Point bestLocation = location;
            for (int y = location.Y; y < endlocation.Y; y++)
            {
                for (int x = location.X; x < endlocation.X; x++)
                {
                    // On cancel, returns the best position found so far.
                    if (bw != null && bw.CancellationPending) return bestLocation;
                    double diff = Different(background, opacObj, new Point(x, y));

                    if (bw != null)
                        bw.ReportProgress((int)((double)((x-location.X) + (y-location.Y) * (endlocation.X-location.X)) / (double)((endlocation.X-location.X) * (endlocation.Y-location.Y)) * 100),
                            new object[] { diff, new Point(x, y) });

                    if (diff < least)
                    {
                        least = diff;
                        bestLocation = new Point(x, y);
                    }
                }
             }
            return bestLocation;
        }
        /// <summary>
        /// Mean absolute byte difference over the overlapping area, alpha included when both have
        /// it; 0 means identical. Both bitmaps are locked and unlocked on every call.
        /// </summary>
        public static unsafe double Different(Bitmap background, Bitmap opacObj, Point location)
        {
            FastBitmap fastbackground = new FastBitmap(background);
            FastBitmap fastOverlay = new FastBitmap(opacObj);
            int pixelsize = fastbackground.PixelSize;
            // Each bitmap is addressed with its own pixel size, and the channels both have are
            // compared.
            int opacsize = fastOverlay.PixelSize;
            if (pixelsize == 0 || opacsize == 0)
            {
                fastbackground.Dispose();
                fastOverlay.Dispose();
                return -1;
            }

            int sum = 0;
            int count = 0;

            for (int y = location.Y; y < background.Height && (y - location.Y) < opacObj.Height; y++)
            {
                for (int x = location.X; x < background.Width && (x - location.X) < opacObj.Width; x++)
                {
                    if (x >= 0 && y >= 0 && (x - location.X) >= 0 && (y - location.Y) >= 0)
                    {
                        byte* backData = fastbackground.Pixel(x, y, pixelsize);
                        byte* opacData = fastOverlay.Pixel(x - location.X, y - location.Y, opacsize);

                        for (int i = 0; i < Math.Min(pixelsize, opacsize); i++)
                        {
                            sum += Math.Abs(backData[i] - opacData[i]);
                            count ++;
                        }
                    }
                }
            }
            fastbackground.Dispose();
            fastOverlay.Dispose();
            // With no overlap, sum is 0, so the result is 0, a perfect score.
            return count == 0 ? sum : (double)sum/count;
        }
    }
}
