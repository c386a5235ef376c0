using System.Drawing;
using System.Windows.Forms;

namespace Core.Devices.Camera
{
    /// <summary>
    /// The camera image export's settings: the distance between exported frames, the flips and
    /// the image size, with the first frame as a preview.
    /// </summary>
    public partial class ExportParameter : Form
    {
        public ExportParameter(Bitmap preview, double distance, bool flipVertical, bool flipHorizontal, int width, int height)
        {
            this.InitializeComponent();
            this.pictureBox1.Image = preview;
            this.distanceNumericUpDown.Value = (decimal)distance;
            this.flipVerticalCheckBox.Checked = flipVertical;
            this.flipHorizontalCheckBox.Checked = flipHorizontal;
            this.widthNumericUpDown.Value = width;
            this.heightNumericUpDown.Value = height;
        }

        public double Distance { get { return (double)this.distanceNumericUpDown.Value; } }
        public bool FlipVertical { get { return this.flipVerticalCheckBox.Checked; } }
        public bool FlipHorizontal { get { return this.flipHorizontalCheckBox.Checked; } }
        public int W { get { return (int)this.widthNumericUpDown.Value; } }
        public int H { get { return (int)this.heightNumericUpDown.Value; } }
    }
}
