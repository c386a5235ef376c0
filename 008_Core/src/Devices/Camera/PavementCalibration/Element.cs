using System;
using System.Drawing;

namespace Core.Devices.Camera.PavementCalibration
{
    /// <summary>
    /// A pavement camera's calibration: the rotation of its frames, the crop (fractions of the
    /// rotated frame) and the real size of the rotated frame in metres. Saved as
    /// "name:rotate:{crop}:{image size}", which holds exactly six '='.
    /// </summary>
    public class Element
    {
        private string name = "";
        private RotateFlipType rotate = RotateFlipType.RotateNoneFlipNone;
        private RectangleF crop = new RectangleF(0, 0, 1, 1);
        private SizeF imageSize = new SizeF(1, 1);

        public Element()
        {
        }

        /// <summary>
        /// Throws on text that is not a saved calibration.
        /// </summary>
        public Element(string text)
        {
            string[] parts = text.Split(':');
            if (parts.Length != 4)
                throw new FormatException("Not a pavement calibration: " + text);
            name = parts[0];
            rotate = (RotateFlipType)System.Enum.Parse(typeof(RotateFlipType), parts[1]);
            crop = Drawing.Rectangles.NewF(parts[2]);
            imageSize = Drawing.Sizes.NewF(parts[3]);
        }

        public string Name { get { return name; } set { name = value; } }
        public RotateFlipType Rotate { get { return rotate; } set { rotate = value; } }
        public RectangleF Crop { get { return crop; } set { crop = value; } }
        public SizeF ImageSize { get { return imageSize; } }
        public float ImageWidth { get { return imageSize.Width; } set { imageSize.Width = value; } }
        public float ImageHeight { get { return imageSize.Height; } set { imageSize.Height = value; } }

        /// <summary>
        /// The real size of the cropped part.
        /// </summary>
        public SizeF ROISize { get { return new SizeF(imageSize.Width * crop.Width, imageSize.Height * crop.Height); } }

        /// <summary>
        /// The crop in pixels of a rotated frame of that size.
        /// </summary>
        public Rectangle GetCrop(Size size)
        {
            return Drawing.Rectangles.Scale(crop, size.Width, size.Height);
        }

        /// <summary>
        /// A quarter turn swaps the frame's real width and height.
        /// </summary>
        public void Rotate90ImageSize()
        {
            imageSize = new SizeF(imageSize.Height, imageSize.Width);
        }

        public Element Clone()
        {
            return (Element)MemberwiseClone();
        }

        public override string ToString()
        {
            return name + ":" + rotate + ":" + crop + ":" + imageSize;
        }
    }
}
