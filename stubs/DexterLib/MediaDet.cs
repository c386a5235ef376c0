// Stand-in for DirectShow's media detector (DexterLib, a Windows COM component). It holds only
// what Video.FrameGrabber calls and reads the AVI file itself: the RIFF headers give the frame
// rate, the frame count and the frame size, and the 'movi' list the frames, stored as JPEG (MJPEG)
// or as uncompressed bottom-up DIBs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace DexterLib
{
    public struct _AMMediaType
    {
        /// <summary>
        /// A VIDEOINFOHEADER: two RECTs, bit rate, error rate, time per frame, then the
        /// BITMAPINFOHEADER at byte 48.
        /// </summary>
        public IntPtr pbFormat;
    }

    public class MediaDetClass
    {
        private string filename;
        private double frameRate;
        private int frameLength;
        private byte[] bitmapInfoHeader = new byte[40];
        private List<byte[]> frames = new List<byte[]>();

        public string Filename
        {
            set { filename = value; Read(File.ReadAllBytes(value)); }
        }

        public double FrameRate { get { return frameRate; } }

        /// <summary>
        /// Seconds.
        /// </summary>
        public double StreamLength { get { return frameRate == 0 ? 0 : frameLength / frameRate; } }

        public _AMMediaType StreamMediaType
        {
            get
            {
                _AMMediaType type = new _AMMediaType();
                type.pbFormat = Marshal.AllocHGlobal(88);
                Marshal.Copy(new byte[48], 0, type.pbFormat, 48);
                Marshal.Copy(bitmapInfoHeader, 0, type.pbFormat + 48, 40);
                return type;
            }
        }

        /// <summary>
        /// Writes the frame shown at streamTime (seconds), scaled to width x height, as a BMP file.
        /// </summary>
        public void WriteBitmapBits(double streamTime, int width, int height, string file)
        {
            int index = Math.Min(frames.Count - 1, Math.Max(0, (int)Math.Round(streamTime * frameRate)));
            using (Bitmap frame = Decode(frames[index]))
            using (Bitmap scaled = new Bitmap(frame, width, height))
                scaled.Save(file, ImageFormat.Bmp);
        }

        private Bitmap Decode(byte[] data)
        {
            if (data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8)
                using (MemoryStream stream = new MemoryStream(data))
                    return new Bitmap(Image.FromStream(stream));
            int width = BitConverter.ToInt32(bitmapInfoHeader, 4);
            int height = BitConverter.ToInt32(bitmapInfoHeader, 8);
            int bytesPerPixel = BitConverter.ToInt16(bitmapInfoHeader, 14) / 8;
            int stride = (width * bytesPerPixel + 3) & ~3;
            Bitmap bitmap = new Bitmap(width, Math.Abs(height));
            for (int y = 0; y < Math.Abs(height); y++)
                for (int x = 0; x < width; x++)
                {
                    int row = height > 0 ? Math.Abs(height) - 1 - y : y;
                    int at = row * stride + x * bytesPerPixel;
                    bitmap.SetPixel(x, y, Color.FromArgb(data[at + 2], data[at + 1], data[at]));
                }
            return bitmap;
        }

        private void Read(byte[] file)
        {
            frames.Clear();
            if (file.Length < 12 || Tag(file, 0) != "RIFF" || Tag(file, 8) != "AVI ")
                throw new InvalidDataException("Not an AVI file: " + filename);
            ReadList(file, 12, file.Length);
        }

        private void ReadList(byte[] file, int begin, int end)
        {
            bool videoStream = false;
            for (int at = begin; at + 8 <= end; )
            {
                string id = Tag(file, at);
                int size = BitConverter.ToInt32(file, at + 4);
                int data = at + 8;
                if (id == "LIST")
                    ReadList(file, data + 4, Math.Min(end, data + size));
                else if (id == "strh")
                {
                    videoStream = Tag(file, data) == "vids";
                    if (videoStream)
                    {
                        int scale = BitConverter.ToInt32(file, data + 20);
                        int rate = BitConverter.ToInt32(file, data + 24);
                        frameRate = scale == 0 ? 0 : (double)rate / scale;
                        frameLength = BitConverter.ToInt32(file, data + 32);
                    }
                }
                else if (id == "strf" && videoStream)
                    Array.Copy(file, data, bitmapInfoHeader, 0, 40);
                else if (id.Length == 4 && id.StartsWith("00") && (id.EndsWith("dc") || id.EndsWith("db")))
                {
                    byte[] frame = new byte[size];
                    Array.Copy(file, data, frame, 0, size);
                    frames.Add(frame);
                }
                at = data + size + (size & 1);
            }
        }

        private static string Tag(byte[] file, int at)
        {
            return System.Text.Encoding.ASCII.GetString(file, at, 4);
        }
    }
}
