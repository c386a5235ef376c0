/*
 * Form that draws a track's map around a GPS coordinate and lets the user zoom and toggle layers.
 * The constructor builds the Map at the picture box size and fills the toolbar: the first button
 * resets element colours and each other button toggles one map layer, whose checked names form
 * nameList for every redraw through ShowData. A left drag draws a red square over a saved copy of
 * the image and, on release, zooms in and asks the MDI parent to go to the square's centre; a
 * right release zooms out around the map centre.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core.Data;

namespace Core.Devices.GPS.POP
{
    public partial class View : Form
    {
        #region Variable Declaration
        private Map map; 
        private string[] nameList = new string[] { };
        private ToolStripButton[] toolStripButton;
        /// <summary>
        /// Last coordinate shown, reused when a layer is toggled or colours are reset.
        /// </summary>
        private PointF currentGPSCoordinate = new PointF(0, 0);
        // For drawing the selection square in the picturebox.
        private bool down = false;
        private Point first = new Point(0, 0);
        /// <summary>
        /// Snapshot taken at mouse-down; each move draws on a fresh clone of it so only the current
        /// square appears.
        /// </summary>
        private Bitmap bg = new Bitmap(1, 1);
        #endregion

        public View(Project.AbTrack2 track)
        {
            // Must run before the Map is built, which needs the picture box size; LoadButton in
            // turn needs the map's layer names.
            InitializeComponent();
            map = new Map(pictureBox1.Width,pictureBox1.Height, track);
            LoadButton();
        }


        /// <summary>
        /// Show the map around a certain GPS coordinate.
        /// </summary>
        public void ShowData(PointF GPSCoordinate)
        {
            currentGPSCoordinate = GPSCoordinate;
            Callback.Picturebox.Image(pictureBox1, map.GetImage(GPSCoordinate, true, nameList));
        }

        public Size GetImageSize()
        {
            return pictureBox1.Size;
        }

        #region Draw Square in the Picturebox and Zoom in/out by Square Area
        private void pictureBox1_MouseUp_1(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (down)
                {
                    // maxLength is the longer side of the drag and becomes the square's side;
                    // minLength is the picture box extent on that axis.
                    int minLength = 0;
                    int maxLength = 0;
                    Rectangle rect = Drawing.Rectangles.New(first, e.Location);
                    if (rect.Width > rect.Height)
                    {
                        maxLength = rect.Width;
                        minLength = pictureBox1.Width;
                    }
                    else
                    {
                        maxLength = rect.Height;
                        minLength = pictureBox1.Height;
                    }

                    // Zoom only when the square exceeds about 5% of the box: 100 px wide in a 292
                    // px box gives 0.34 and ZoomIn(2), by integer division. A click without
                    // dragging gives 0 and skips ZoomIn, so that division never sees zero.
                    if ((Convert.ToDouble(maxLength) / Convert.ToDouble(minLength)) > 0.051)
                        map.ZoomIn(minLength / maxLength);
                    // Centre of the square as drawn from first; the parent must implement
                    // InterfacePopMain or the cast below throws.
                    PointF Ratio = Drawing.Points.Ratio(new Point(first.X + maxLength / 2, first.Y + maxLength / 2), pictureBox1.Width, pictureBox1.Height);

                    ((InterfacePopMain)this.MdiParent).Goto(map.ConvertToGPSCoordinate(Ratio));
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                map.ZoomOut();
                ShowData(map.GPSCoordinateCenter);
            }

            down = false;
        }

        private void pictureBox1_MouseDown_1(object sender, MouseEventArgs e)
        {
            down = true;
            first = e.Location;
            // pictureBox1 must already hold an image, so ShowData has to run before the user
            // presses.
            bg = (Bitmap)pictureBox1.Image.Clone();
        }

        private void pictureBox1_MouseMove_1(object sender, MouseEventArgs e)
        {
            if (down)
            {
                Bitmap draw = (Bitmap)bg.Clone();
                int minLength = 0;
                int maxLength = 0;
                Rectangle rect = Drawing.Rectangles.New(first, e.Location); 
                if (rect.Width > rect.Height)
                {
                    maxLength = rect.Width;
                    minLength = pictureBox1.Width;
                }
                else
                {
                    maxLength = rect.Height;
                    minLength = pictureBox1.Height;
                }

                Drawing.Rectangles.Draw(draw, new Rectangle(first, new Size(maxLength, maxLength)), Color.Red);
                Callback.Picturebox.Image(pictureBox1, draw);
            }
        }
        #endregion

        private void PlaybackView_SizeChanged(object sender, EventArgs e)
        {
            // Mono scales the form to its font inside InitializeComponent, before the map exists.
            if (map == null) return;
            map.DrawAgain(pictureBox1.Width, pictureBox1.Height);
            ShowData(map.GPSCoordinateCenter);
        }

        private void LoadButton()
        {
            toolStrip1.Items.Clear();
            string[] list = map.layerName();

            toolStripButton = new ToolStripButton[list.Length + 1];

            toolStripButton[0] = new System.Windows.Forms.ToolStripButton(); 
            toolStripButton[0].Name = "Change Color";
            toolStripButton[0].Text = "Change Color";
            toolStripButton[0].DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // Button 0 is never checked, since its click goes to View_Click, so NameList collects
            // only layer names.
            toolStripButton[0].Image = Drawing.Rectangles.Fill(toolStripButton[0].Size, new Color[] { Color.Red, Color.Green, Color.Blue ,Color.Black});
            toolStripButton[0].Click += View_Click;
            toolStrip1.Items.Add(toolStripButton[0]);

            for (int i = 0; i < list.Length; i++)
            {
                toolStripButton[i + 1] = new System.Windows.Forms.ToolStripButton();
                // Name carries the layer name that NameList later passes to the map.
                toolStripButton[i + 1].Name = list[i];
                toolStripButton[i + 1].Text = list[i];
                toolStripButton[i + 1].DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                toolStripButton[i + 1].Image = Drawing.Rectangles.FillWithInnerBorder(toolStripButton[i + 1].Size,map.layerColor(list[i]));
                toolStripButton[i + 1].Click += new System.EventHandler(this.toolStripButton1_Click);
                toolStrip1.Items.Add(toolStripButton[i + 1]);
            }
        }

        void View_Click(object sender, EventArgs e)
        {
            // Colours are cleared before LoadButton so the rebuilt icons use the colours
            // map.layerColor reports afterwards.
            Core.Data.AbElement.ClearColor();
            LoadButton();
            map.DrawAgain(pictureBox1.Width, pictureBox1.Height);
            ShowData(currentGPSCoordinate);
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ToolStripButton tsbutton = (ToolStripButton)sender;
            // The toggle is done here by hand; NameList then rebuilds the visible layers before
            // the redraw.
            tsbutton.Checked = !tsbutton.Checked;

            NameList();
            ShowData(currentGPSCoordinate);
        }

        private void NameList()
        {
            // Two passes, first counting then filling, so the array has exactly one slot per
            // checked button, in toolbar order.
            int count = 0;
            foreach (ToolStripButton b in toolStripButton)
            {
                if (b.Checked) count++;
            }

            nameList = new string[count];

            count = 0;
            foreach (ToolStripButton b in toolStripButton)
            {
                if (b.Checked)
                {
                    nameList[count] = b.Name;
                    count++;
                }
            }
        }

    }
}
