/*
 * Reads video length, frame size and single frames through the DirectShow media detector.
 * FrameCount and Size return -1 values on failure, while GrabFrame lets errors escape. GrabFrame
 * takes its output size from Size and always deletes its temporary bitmap file.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

using DexterLib;

namespace Video
{
    public class FrameGrabber
    {
        public static int FrameCount(string file)
        {
            try
            {
                MediaDetClass media = new MediaDetClass();
                media.Filename = file;
                // Seconds times frame rate, truncated: 10 s at 25 fps gives 250.
                return (int)(media.StreamLength * media.FrameRate);
            }
            catch { return -1; }
        }

        public static Size Size(String file)
        {
            try
            {
                MediaDetClass media = new MediaDetClass();
                media.Filename = file;

                _AMMediaType type = media.StreamMediaType;

                VideoInfoHeader header = (VideoInfoHeader)Marshal.PtrToStructure(type.pbFormat, typeof(VideoInfoHeader));
                // Absolute values, since a bitmap header stores a negative height for top-down
                // images.
                return new Size(Math.Abs(header.BmiHeader.Width), Math.Abs(header.BmiHeader.Height));
            }
            catch { return new Size(-1, -1); }
        }

        /// <summary>
        /// The frame at that index, at the video's own size.
        /// </summary>
        public static Bitmap GrabFrame(string file, int frame)
        {
            MediaDetClass media = new MediaDetClass();
            media.Filename = file;
            Size size = Size(file);
            string temp = System.IO.Path.GetTempFileName();
            try
            {
                // The index becomes seconds: frame 50 at 25 fps is 2.0 s. Copying the loaded
                // bitmap frees the temp file for deletion.
                media.WriteBitmapBits(frame / media.FrameRate, size.Width, size.Height, temp);
                using (Bitmap bitmap = new Bitmap(temp))
                    return new Bitmap(bitmap);
            }
            finally { System.IO.File.Delete(temp); }
        }
    }
}
