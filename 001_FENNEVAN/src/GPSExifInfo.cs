/*
 * Builds GPS EXIF tags for a latitude, longitude and image direction and writes them into a
 * Bitmap. The constructor converts the coordinates to degree, minute and second rationals and the
 * direction to a single rational. Each Property method wraps one tag in a PropertyItem borrowed
 * from a template image, and SetExif stores all seven on the bitmap.
 */
using System;

namespace FENNEVAN
{
    public class GPSExifInfo
    {
        private double decimalLatitude = 0;
        private double decimalLongitude = 0;
        private double decimalDirection = 0;
        private byte[] gradientLatitude;
        private byte[] gradientLongitue;
        private byte[] byteDirection;

        public GPSExifInfo(double latitude, double longitude, double direction)
        {
            decimalLatitude = latitude;
            decimalLongitude = longitude;
            decimalDirection = direction;
            // South and west go into the reference tags; the degrees themselves are unsigned.
            gradientLatitude = ConvertToGradient(Math.Abs(decimalLatitude));
            gradientLongitue = ConvertToGradient(Math.Abs(decimalLongitude));
            byteDirection = ConvertToByte(direction);
        }

        /// <summary>
        /// Encodes the direction as one EXIF rational in hundredths of a degree, wrapped into
        /// 0..35999. For example, 370.5 becomes 37050, then 1050, stored little-endian as bytes 26
        /// and 4 with denominator 100, which reads as 10.50 degrees; -90 wraps to 27000.
        /// </summary>
        private byte[] ConvertToByte(double value)
        {
            value = value * 100;
            int val = (int)value;

            val = val % 36000;
            if (val < 0)
                val += 36000;

            byte[] b = new byte[8];
            b[0] = (byte)(val % 256);
            b[1] = (byte)(val / 256);
            b[4] = 100;
            return b;
        }

        /// <summary>
        /// Builds three eight-byte rationals, numerator then denominator, for degrees, minutes and
        /// seconds. Each part is truncated, only the low byte of its numerator is set, and its
        /// denominator is 1. For 51.5, minutes is 30 and seconds is 0, and any fraction of a second
        /// is dropped.
        /// </summary>
        private byte[] ConvertToGradient(double value)
        {
            byte[] b = new byte[6 * 4];

            double minutes = value % 1 * 60;
            double seconds = minutes % 1 * 60;

            b[0] = (byte)(int)value;
            b[4] = 1;
            b[8] = (byte)(int)minutes;
            b[12] = 1;
            b[16] = (byte)(int)seconds;
            b[20] = 1;

            return b;
        }

        private System.Drawing.Imaging.PropertyItem CreatePropertyItem()
        {
            // The template file exif.jpg must sit in the startup folder and carry at least one
            // property. NewPropertyItem then overwrites every field of the borrowed item.
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(System.Windows.Forms.Application.StartupPath + "\\exif.jpg"))
                return bitmap.PropertyItems[0];
        }

        private System.Drawing.Imaging.PropertyItem NewPropertyItem(int id, short type, int len, byte[] value)
        {
            System.Drawing.Imaging.PropertyItem property = CreatePropertyItem();

            property.Id = id;
            property.Type = type;
            property.Len = len;
            property.Value = value;

            return property;
        }

        private System.Drawing.Imaging.PropertyItem PropertyVersion()
        {
            byte[] bVersion = { 2, 2, 0, 0 };
            return NewPropertyItem(0, 1, 4, bVersion);
        }

        private System.Drawing.Imaging.PropertyItem PropertyLatRef()
        {
            // The reference tags are single ASCII letters with a terminating zero, so the length
            // is 2: N or S here, E or W for the longitude.
            byte[] bLat = { (byte)(decimalLatitude < 0 ? 'S' : 'N'), 0 };
            return NewPropertyItem(1, 2, 2, bLat);
        }

        private System.Drawing.Imaging.PropertyItem PropertyLat()
        {
            // Tag 2 has type 5 (rational) and length 24, which holds the three degree, minute and
            // second rationals. Tag 4 uses the same layout for longitude.
            return NewPropertyItem(2, 5, 24, gradientLatitude);
        }

        private System.Drawing.Imaging.PropertyItem PropertyLonRef()
        {
            byte[] bLon = { (byte)(decimalLongitude < 0 ? 'W' : 'E'), 0 };
            return NewPropertyItem(3, 2, 2, bLon);
        }

        private System.Drawing.Imaging.PropertyItem PropertyLon()
        {
            return NewPropertyItem(4, 5, 24, gradientLongitue);
        }

        private System.Drawing.Imaging.PropertyItem PropertyDirecRef()
        {
            byte[] bDirection = { 84, 0 };
            return NewPropertyItem(16, 2, 2, bDirection);
        }

        private System.Drawing.Imaging.PropertyItem PropertyDirection()
        {
            return NewPropertyItem(17, 5, 8, byteDirection);
        }

        public void SetExif(ref System.Drawing.Bitmap bitmap)
        {
            bitmap.SetPropertyItem(PropertyVersion());
            bitmap.SetPropertyItem(PropertyLatRef());
            bitmap.SetPropertyItem(PropertyLat());
            bitmap.SetPropertyItem(PropertyLonRef());
            bitmap.SetPropertyItem(PropertyLon());
            bitmap.SetPropertyItem(PropertyDirecRef());
            bitmap.SetPropertyItem(PropertyDirection());
        }

    }
}
