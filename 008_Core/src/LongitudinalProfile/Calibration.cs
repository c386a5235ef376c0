using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Core.LongitudinalProfile
{
    /// <summary>
    /// Lays the lane profile measured by the laser over the pavement frame, so the user can set the
    /// joint offset (m, laser to camera) and the flip until the profile's step sits on the joint.
    /// The frame covers roiHeight metres of road from the frame's own distance.
    /// </summary>
    public partial class Calibration : Form
    {
        private Database database;
        private Core.Devices.Odometer.Database ododb;
        private float roiHeight;
        private Bitmap pavement;
        private long frameKey;

        public Calibration(Database database, Core.Devices.Odometer.Database ododb, float roiHeight, Core.Distress.Database ratingDB)
        {
            this.InitializeComponent();
            this.database = database;
            this.ododb = ododb;
            this.roiHeight = roiHeight;
            this.offsetNumericUpDown.Value = (decimal)database.JointOffset;
            this.flipCheckBox.Checked = database.IsFlip;
        }

        public void ShowData(Bitmap pavement, long timeDiff)
        {
            this.pavement = pavement;
            this.frameKey = timeDiff;
            Callback.Picturebox.Image(this.pictureBox1, this.Draw());
        }

        /// <summary>
        /// The frame with the lane profile of the elements whose laser position falls on it.
        /// </summary>
        private Bitmap Draw()
        {
            if (this.pavement == null) return null;
            Bitmap bitmap = new Bitmap(this.pavement);
            double begin = this.ododb.GetDistance(this.frameKey);
            double length = this.roiHeight / 1000.0;
            double offset = this.database.JointOffset / 1000.0;
            double range = Element.Max - Element.Min;
            List<PointF> points = new List<PointF>();
            for (int i = 0; i < this.database.Count; i++)
            {
                Element element = (Element)this.database.Get(i);
                double position = (this.ododb.GetDistance(element.Key) - offset - begin) / length;
                if (position < 0 || position > 1 || length <= 0) continue;
                float y = (float)((this.database.IsFlip ? position : 1 - position) * (bitmap.Height - 1));
                float x = range > 0 ? (float)((element.Lane - Element.Min) / range * (bitmap.Width - 1)) : bitmap.Width / 2f;
                points.Add(new PointF(x, y));
            }
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                if (points.Count > 1) g.DrawLines(new Pen(Color.Red, 2), points.ToArray());
                g.DrawString("Offset " + this.database.JointOffset + " m", SystemFonts.DefaultFont, Brushes.Yellow, 2, 2);
            }
            return bitmap;
        }

        private void offsetNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.database.JointOffset = (double)this.offsetNumericUpDown.Value;
            Configuration.JointOffset = this.database.JointOffset;
            Callback.Picturebox.Image(this.pictureBox1, this.Draw());
        }

        private void flipCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.database.IsFlip = this.flipCheckBox.Checked;
            Configuration.IsFlip = this.database.IsFlip;
            Callback.Picturebox.Image(this.pictureBox1, this.Draw());
        }
    }
}
