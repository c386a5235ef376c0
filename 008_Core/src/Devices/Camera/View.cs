using System.Drawing;
using System.Windows.Forms;

namespace Core.Devices.Camera
{
    /// <summary>
    /// The camera playback window: the frame and a scroll bar over the frames. Moving the bar
    /// takes the whole workspace to that frame through the MDI parent.
    /// </summary>
    public partial class View : Form
    {
        private Database database;

        public View(int count, Database database)
        {
            this.InitializeComponent();
            this.database = database;
            this.hScrollBar1.Maximum = count > 0 ? count - 1 : 0;
            this.hScrollBar1.LargeChange = 1;
        }

        public void ShowData(Bitmap frame, int index)
        {
            Callback.Picturebox.Image(this.pictureBox1, frame);
            if (0 <= index && index <= this.hScrollBar1.Maximum)
                this.hScrollBar1.Value = index;
        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            Data.AbElement element = this.database.Get(e.NewValue);
            if (element != null && this.MdiParent is InterfacePopMain)
                ((InterfacePopMain)this.MdiParent).Goto(element.Key);
        }
    }
}
