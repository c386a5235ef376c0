/*
 * Represents one image source, either a still image file or one frame of an .avi video, with a key
 * and a message string of the form filename$frame. The constructors build that message from the
 * fields or parse the fields out of it, so both forms always match. The pixel size is read once
 * and cached, and the image getters scale the frame or file to a requested size and can convert it
 * to 24-bit and attach GPS Exif data.
 */
using System;
using Core;
using Core.Data;
using Core.Devices;
using Core.Devices.Camera;
using NORRETO;
namespace Core.Devices.Camera
{
    public class Element : Core.Data.AbElement
    {
        string filename = null;
        /// <summary>
        /// -1 marks an element with no frame number, the value kept when the message has no part
        /// after the $.
        /// </summary>
        int frame = -1;
        /// <summary>
        /// -1 by -1 means the size has not been read yet; GetImageSize replaces it on first use.
        /// </summary>
        System.Drawing.Size imageSize = new System.Drawing.Size(-1, -1);
        public Element(string filename)
        {
            // Without a supplied key, the current time in ticks becomes the key.
            this.key = System.DateTime.Now.Ticks;
            this.filename = filename;
            ComposeMessage();
        }
        public Element(long key, string message)
        {
            this.key = key;
            this.message = message;
            DecomposeMessage();
        }
        public Element(string videofilename, long key, int frame)
        {
            this.filename = videofilename;
            this.key = key;
            this.frame = frame;
            ComposeMessage();
        }
        override public string ComposeMessage()
        {
            // Assigns the message and returns it, so constructors can call this just to refresh
            // the stored text.
            return this.message = filename + "$" + frame;
        }
        override public void DecomposeMessage()
        {
            string[] items = this.message.Split('$');
            if (!(items.Length < 1)) filename = items[0];
            if (!(items.Length < 2)) frame = NORRETO.String.ToInt(items[1]);
        }
        override protected string MessageHeader() { return "Filename"; }
        override public string ExportHeader() { return "Filename"; }
        public string Filename { get { return filename; } }
        public System.Drawing.Size GetImageSize()
        {
            if (imageSize.Width == -1)
            {
                System.IO.FileInfo f = new System.IO.FileInfo(this.Filename);
                if (f.Exists)
                {
                    // The video check is a case-insensitive substring test on the whole path, not
                    // only on the extension.
                    if (this.Filename.ToLower().Contains(".avi"))
                    {
                        imageSize = Video.FrameGrabber.Size(f.FullName);
                    }
                    else
                    {
                        using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(f.FullName)) imageSize = image.Size;
                    }
                }
                else imageSize = Drawing.Images.DrawNull("File not found.").Size;
            }
            return imageSize;
        }
        public System.Drawing.Bitmap GetImage()
        {
            return GetImage(GetImageSize());
        }
        public System.Drawing.Bitmap GetImage(System.Drawing.Size size)
        {
            System.IO.FileInfo f = new System.IO.FileInfo(this.Filename);
            // A -1 by -1 size means the size is still unknown, so a placeholder is returned rather
            // than a scaled image.
            if (size.Equals(new System.Drawing.Size(-1, -1)))
                return Drawing.Images.DrawNull("Size is not Valid");
            else if (f.Exists)
            {
                if (this.Filename.ToLower().Contains(".avi"))
                {
                    // The grabbed frame or loaded file is disposed after a resized copy is made,
                    // and that copy is what the caller receives.
                    using (System.Drawing.Bitmap image = Video.FrameGrabber.GrabFrame(f.FullName, this.frame)) return new System.Drawing.Bitmap(image, size);
                }
                else
                {
                    using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(f.FullName)) return new System.Drawing.Bitmap(image, size);
                }
            }
            else return new System.Drawing.Bitmap(Drawing.Images.DrawNull("File not found."), size);
        }
        public System.Drawing.Bitmap Get24BitBitmap()
        {
            return Get24BitBitmap(GetImageSize());
        }
        public System.Drawing.Bitmap Get24BitBitmap(System.Drawing.Size size)
        {
            return Drawing.Images.ConvertTo24Bit(GetImage(size));
        }
        public System.Drawing.Bitmap Get24BitExifBitmap(double lat, double lon, double azi, int width, int height)
        {
            System.Drawing.Bitmap bmp = Get24BitBitmap(new System.Drawing.Size(width, height));
            FENNEVAN.GPSExifInfo info = new FENNEVAN.GPSExifInfo(lat, lon, azi);
            // SetExif takes the bitmap by ref, so the bitmap returned is whatever reference it
            // leaves in bmp.
            info.SetExif(ref bmp);
            return bmp;
        }
    }
}
