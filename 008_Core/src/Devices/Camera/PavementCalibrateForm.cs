/*
 * Shows one picture box per pavement camera database side by side so a user can line up
 * neighbouring frames and edit each camera's calibration element (rotation, crop, image size in
 * metres). The constructor scales every frame to an equal share of the panel width, then
 * PictureBoxLocation chains the boxes from their crop rectangles. Whenever a box moves,
 * p_LocationChanged blends each neighbouring pair and sums an image-difference score. Mouse
 * handlers switch between measuring, line editing and dragging on the isDrawMeasure, isEdit and
 * move flags. Edits go to calibrate and are committed to Lastcalibrate by Set Calibration; closing
 * the form restores Lastcalibrate.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace Core.Devices.Camera
{
	public class PavementCalibrateForm : Form
    {
        #region Form
        /// <summary>
        /// One box per camera, index-aligned with original, calibrate, Lastcalibrate, dbs and
        /// display. The empty initial arrays let loops run zero times before the constructor fills
        /// them.
        /// </summary>
        PictureBox[] pictureBox = new PictureBox[]{};

        /// <summary>
        /// Per-camera frame scaled to its box and never rotated; each drawing path rotates a clone
        /// by calibrate[i].Rotate.
        /// </summary>
        Bitmap[] original = new Bitmap[]{};
        /// <summary>
        /// Last committed calibration per camera. set_Click refreshes it and FormClosing restores
        /// it.
        /// </summary>
        PavementCalibration.Element[] Lastcalibrate = new PavementCalibration.Element[]{};
        /// <summary>
        /// Working calibrations that every menu, drag and edit action changes.
        /// </summary>
        PavementCalibration.Element[] calibrate = new PavementCalibration.Element[]{};
        Database[] dbs = new Database[] { };

        /// <summary>
        /// Rotated, annotated bitmap per box that neighbour blending starts from; a null entry
        /// makes p_LocationChanged stop early.
        /// </summary>
        Bitmap[] display = new Bitmap[] { };
        int maxwidth = 0;
        #endregion
        #region Function
        Project.AbTrack2 track = null;

        /// <summary>
        /// Re-entry guard, because changing a box's image or location inside p_LocationChanged can
        /// raise LocationChanged again.
        /// </summary>
        bool isMoving = false;
        /// <summary>
        /// Frame position in the first pavement database; that element's key selects the same frame
        /// in every database.
        /// </summary>
        int pavementIndex = 0;
        
        /// <summary>
        /// Takes the track for its calibration file name and one database per camera, and builds
        /// boxes and calibrations in the same order as the databases.
        /// </summary>
        public PavementCalibrateForm(Project.AbTrack2 track, Database[] pavement)
        {
            //Form Designer
            InitializeComponent();

            //Initialize input
            this.track = track;

            foreach (PictureBox picturebox in pictureBox)
                picturebox.Visible = false;

            maxwidth = panel1.Width;
            dbs = pavement;

            // With no databases, only a message is shown and every per-camera array stays empty.
            if (!(dbs.Length > 0))
            {
                MessageBox.Show("No Pavement Data Found!");
                return;
            }

            //init
            pictureBox = new PictureBox[dbs.Length];

            original = new Bitmap[dbs.Length];
            Lastcalibrate = new PavementCalibration.Element[dbs.Length];
            calibrate = new PavementCalibration.Element[dbs.Length];
            for (int i = 0 ; i < dbs.Length; i++ )
                dbs[i] = pavement[i];

            // display must exist before Add, because Add writes display[i].
            display = new Bitmap[dbs.Length];
            for (int i = 0; i < dbs.Length; i++)
                Add(i, dbs[i].GetBitmap(0), dbs[i].Calibration, dbs[i].UniqueName, dbs[i]);


            //Initialize picturebox size
            maxwidth = panel1.Width / pictureBox.Length;
            // Each box gets a fixed width from integer division; for example, an 899 px panel with
            // 3 cameras gives 299 px per box. The original is rescaled to that box size.
            for (int i = 0; i < pictureBox.Length; i++)
            {
                pictureBox[i].Size = Drawing.Sizes.ResizeFixWidth(original[i].Size, maxwidth);
                original[i] = new Bitmap(original[i], pictureBox[i].Size);
            }

            // Reloads frames at pavementIndex from Database.PavementDatabases and draws the
            // labelled display images; this must run before PictureBoxLocation so blending has
            // non-null displays.
            UpdatePavementImages();

            //Update picturebox location
            PictureBoxLocation();
        }

        /// <summary>
        /// Creates box i with all mouse and location handlers and puts it on top in the panel. It
        /// fills slot i of the per-camera arrays, so those arrays must already have their final
        /// length.
        /// </summary>
        void Add(int i, Bitmap bitmap, PavementCalibration.Element calibrate, string name, Database db)
        {
            //Create Picturebox
            pictureBox[i] = new PictureBox();
            pictureBox[i].Location = new Point(41, 28);
            pictureBox[i].Name = "pictureBox" + i.ToString();
            pictureBox[i].Size = bitmap.Size;
            pictureBox[i].SizeMode = PictureBoxSizeMode.StretchImage;
            
            pictureBox[i].MouseDown += new MouseEventHandler(pictureBox_MouseDown);
            pictureBox[i].MouseMove += new MouseEventHandler(pictureBox_MouseMove);
            pictureBox[i].MouseUp += new MouseEventHandler(pictureBox_MouseUp);
            pictureBox[i].LocationChanged += new EventHandler(p_LocationChanged);
            panel1.Controls.Add(pictureBox[i]);
            pictureBox[i].BringToFront();

            dbs[i] = db;
            // Uses a clone of the database's own calibration if it has one, otherwise the
            // configured element for the unique name.
            if (calibrate != null)
                this.calibrate[i] = calibrate.Clone();
            else
                this.calibrate[i] = PavementCalibration.Configuration.Get(name);
            // A separate clone, so edits to calibrate[i] never reach the committed copy until Set.
            Lastcalibrate[i] = this.calibrate[i].Clone();
            original[i] = bitmap;
            // Stays null until UpdateOriginal draws it, so blending during construction returns
            // early.
            display[i] = null;
        }

        /// <summary>
        /// For each pair (i-1, i) it derives the relative start point from the two box locations
        /// and scores the rotated, unannotated originals there. It then shows in box i a copy of
        /// display[i] with display[i-1] drawn over it at that point, so display[i] itself stays
        /// clean for the next call. The sum of the pair scores goes to label1.
        /// </summary>
        void p_LocationChanged(object sender, EventArgs e)
        {
            if (isMoving) return;
            // Serialises the UI thread with backgroundWorker1_DoWork, which also calls this
            // method.
            lock (this)
            {
                isMoving = true;

                double diffs = 0;

                for (int i = 1; i < pictureBox.Length; i++)
                {
                    // Every exit path resets isMoving; otherwise all later blends would be
                    // skipped.
                    if (display[i - 1] == null ||
                        display[i] == null)
                    {
                        isMoving = false;
                        return;
                    }

                    
                    Bitmap dInvert = (Bitmap)display[i - 1].Clone();
                    Bitmap d = (Bitmap)display[i].Clone();

                    Point start = Drawing.Points.ShiftLeft(pictureBox[i].Location, pictureBox[i - 1].Location);

                    Bitmap pp = (Bitmap)original[i - 1].Clone();
                    Bitmap p = (Bitmap)original[i].Clone();

                    pp.RotateFlip(calibrate[i-1].Rotate);
                    p.RotateFlip(calibrate[i].Rotate);

                    diffs += ImageProcessing.ImageDifferent.Different(pp, p, start);

                    ImageProcessing.FastBitmap.DrawOpacity(dInvert, d, start);
                    Callback.Picturebox.Image(pictureBox[i], d);
                }

                Callback.Label.Text(label1,"diff =  " + diffs.ToString("0.000"));
                isMoving = false;

                // Refreshes the location list in label2 after a successful blend.
                UpdateText();
            }
        }

        /// <summary>
        /// Takes the element at pavementIndex in the first database and uses its Key to fetch the
        /// matching bitmap from every database, so all cameras show the same frame. When there are
        /// no databases or no element, nothing changes.
        /// </summary>
        public void UpdatePavementImages()
        {
            if (!(Database.PavementDatabases.Length > 0))
                return;

            Element element = (Element)((Database)Database.PavementDatabases[0]).Get(pavementIndex);

            if (element == null)
                return;

            Bitmap[] b = new Bitmap[Database.PavementDatabases.Length];
            // UpdateOriginal reads one bitmap per box, so this list needs at least as many entries
            // as there are boxes.
            for (int i = 0; i < Database.PavementDatabases.Length; i++)
            {
                b[i] = Database.PavementDatabases[i].GetBitmap(element.Key);
            }

            UpdateOriginal(b);
        }

        /// <summary>
        /// Only stores the index; the frames change only when UpdatePavementImages() is called
        /// afterwards.
        /// </summary>
        public void UpdatePavementImages(int index)
        {
            this.pavementIndex = index;
        }

        public void UpdateOriginal(Bitmap[] bitmap)
        {
            //update
            for (int i = 0; i < pictureBox.Length; i++)
            {
                // Each new frame is scaled to the unturned size the constructor gave the originals;
                // the box itself may already be swapped for a quarter turn.
                original[i] = new Bitmap(bitmap[i], original[i].Size);
                // Redraws box i from the new frame with its label and rotation.
                UpdateOriginal(i);
            }
        }

        /// <summary>
        /// Rebuilds display[index] from a clone of the original: it draws index, database name and
        /// calibration name centred, then rotates, so the text turns with the image. It also keeps
        /// the frame selector in step with pavementIndex.
        /// </summary>
        private void UpdateOriginal(int index)
        {
            Bitmap b = (Bitmap)original[index].Clone();
            Font sansSerifFont = new Font(FontFamily.GenericSansSerif, 20);
            string str = index.ToString() + "\r\n" + dbs[index].Name + "\r\n" + calibrate[index].Name;
            
            Callback.NumericUpdown.Value(numericUpDown1, pavementIndex);

            Drawing.String.DrawCenter(b, str, sansSerifFont);

            
            //draw bitmap with direction
            b.RotateFlip(calibrate[index].Rotate);
            display[index] = b;

            UpdateDisplay(index);
        }

        /// <summary>
        /// Reverts to the committed calibrations by reusing the closing handler, then shows each
        /// box's crop overlay; pictureBoxSender is left on the last box.
        /// </summary>
        private void UpdateCurrentSetting()
        {
            PavementCalibrateForm_FormClosing(null, null);
            for (int i = 0; i < calibrate.Length; i++)
            {
                pictureBoxSender = pictureBox[i];
                cropSizeToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Draws a 1 px black border on display itself, then shows a clone. A width mismatch means
        /// a quarter turn changed the image shape, so the box swaps width and height; for example,
        /// a 299x224 box showing a 224x299 image becomes 224x299. Neighbour blending is then
        /// redone.
        /// </summary>
        private void UpdateDisplay(int index)
        {
            Drawing.Rectangles.InnerBoder(display[index], 1, Color.Black);

            Bitmap b = (Bitmap)display[index].Clone();
            if (b.Width != pictureBox[index].Width)
                Callback.Picturebox.Size(pictureBox[index], new Size(pictureBox[index].Height, pictureBox[index].Width));
            Callback.Picturebox.Image(pictureBox[index], b);

            p_LocationChanged(null, null);
        }

        /// <summary>
        /// True from a left-button press on a box until release; while set, mouse moves drag the
        /// box.
        /// </summary>
        bool move = false;

        /// <summary>
        /// During measuring, the last two clicks in box coordinates; MeasureFinish uses their
        /// distance as the pixel span.
        /// </summary>
        Point previousMouseDown = new Point(0, 0);
        Point ptMouseDown = new Point(0, 0);

        /// <summary>
        /// Checks modes in order: measuring (only on the box whose menu started it), line editing
        /// (a click on any box), then normal drag or context menu.
        /// </summary>
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            PictureBox p = (PictureBox)sender;

            if (isDrawMeasure && sender == pictureBoxSender)
            {
                // A double-click raises a Clicks==1 press before the Clicks==2 press. So for a
                // click at A and a double-click at B, the first press sets previous=A and pt=B,
                // and the second draws and measures A to B.
                if (e.Clicks >= 2)
                {
                    isDrawMeasure = false;
                    DrawMeasureline(previousMouseDown, e.Location);

                    ptMouseDown = e.Location;
                    MeasureFinish();
                }
                else
                {
                    previousMouseDown = ptMouseDown;
                    ptMouseDown = e.Location;
                }
            }
            else if (isEdit)
            {
                // Passes screen coordinates so the one click sets the line on every box.
                EditFinish(p.PointToScreen(e.Location));
            }
            else
            {
                ptMouseDown = e.Location;

                if (e.Button == MouseButtons.Left)
                {
                    move = true;
                    // Grab point inside the box; MouseMove shifts the box by the cursor's distance
                    // from it.
                    rect.X = e.X;
                    rect.Y = e.Y;
                }
                else if (e.Button == MouseButtons.Right)
                {
                    pictureBoxSender = sender;

                    // The concatenated preview box shares these handlers and is not a camera box;
                    // -1 stops the menu opening for it.
                    int index = GetIndex(sender);
                    if (index == -1)
                        return;

                    // Filling these text boxes raises InputImageSize_TextChanged, which writes the
                    // same values back.
                    imageWidthToolStripTextBox.Text = calibrate[index].ImageSize.Width.ToString();
                    imageHeightToolStripTextBox.Text = calibrate[index].ImageSize.Height.ToString();
                    contextMenuStrip1.Show(p.PointToScreen(e.Location));
                }
            }
        }
        /// <summary>
        /// Only X and Y are used, holding the drag grab point.
        /// </summary>
        Rectangle rect;

        /// <summary>
        /// In drag mode, the box moves by the cursor's offset from the grab point, which keeps the
        /// grab point under the cursor. The move raises LocationChanged and so a new blend, and
        /// GetElement then recomputes the outer crops from the new layout.
        /// </summary>
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox p = (PictureBox)sender;


            if (isDrawMeasure && sender == pictureBoxSender)
            {
                DrawMeasureline(ptMouseDown, e.Location);
            }
            else if (isEdit)
            {
                DrawEdit(p.PointToScreen(e.Location));
            }
            else if (move)
            {
                p.Left += e.X - rect.X;
                p.Top += e.Y - rect.Y;

                UpdateText();


                GetElement();
            }
            else if (isZoom)
            {

 
 
            }
        }

        /// <summary>
        /// Recomputes crops once more at the drop position and redraws the blend even when no drag
        /// took place.
        /// </summary>
        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (move)
                GetElement();
            move = false;
            p_LocationChanged(null, null);

        }

        /// <summary>
        /// Lists "index location" for each box, one per line, in label2.
        /// </summary>
        private void UpdateText()
        {
            String str = "";
            for (int i = 0; i < pictureBox.Length; i++)
                str += i + " " + pictureBox[i].Location + "\r\n";

            Callback.Label.Text(label2, str);
        }

        /// <summary>
        /// Derives crops from the current layout, but only for the first and last boxes; middle
        /// boxes keep their crop. The seam is put at the midpoint of the overlap with the
        /// neighbour. For example, box 0 spans x 0..299 and box 1 starts at x 250, so both crops
        /// meet at (250+299)/2 = 274. Rows are limited to those the two boxes share.
        /// </summary>
        private void GetElement()
        {
            if (pictureBox.Length < 0)
                return;

            // A single box has no neighbour, and pictureBox[i + 1] would be out of range.
            if (pictureBox.Length == 1)
                return;

            for (int i = 0; i < pictureBox.Length; i++)
            {
                Rectangle crop = new Rectangle(new Point(0, 0), pictureBox[i].Size);
                Rectangle self, overlap;

                if (i == 0)
                {
                    self = Forms.PictureBoxes.Rectangle(pictureBox[i]);
                    overlap = self;
                    overlap.Intersect(Forms.PictureBoxes.Rectangle(pictureBox[i + 1]));
                    crop = Drawing.Rectangles.ToClient(
                        Drawing.Rectangles.New(new Point(self.Left, Math.Max(self.Top, overlap.Top)),
                                               new Point((overlap.Left + self.Right) / 2, Math.Min(self.Bottom, overlap.Bottom))), pictureBox[i]);
                }
                else if (i == pictureBox.Length - 1)
                {
                    self = Forms.PictureBoxes.Rectangle(pictureBox[i]);
                    overlap = self;
                    overlap.Intersect(Forms.PictureBoxes.Rectangle(pictureBox[i - 1]));
                    crop = Drawing.Rectangles.ToClient(
                        Drawing.Rectangles.New(new Point((overlap.Right + self.Left) / 2, Math.Max(self.Top, overlap.Top)),
                                               new Point(self.Right, Math.Min(self.Bottom, overlap.Bottom))), pictureBox[i]);
                }
                else
                    continue;

                // Stored through Rectangles.Ratio against the box, so GetCrop can rebuild it for
                // any size.
                calibrate[i].Crop = Drawing.Rectangles.Ratio(crop, pictureBox[i]);
            }
        }
        #region UI
        /// <summary>
        /// Re-lays boxes from the crops, redraws crop overlays and shows the joined strip. The
        /// strip is labelled "Set" when the Set Calibration button started the call, because
        /// set_Click passes its own sender.
        /// </summary>
        private void Preview_Click(object sender, EventArgs e)
        {
            PictureBoxLocation();
            CropSize();
            if (sender == button1)
                ShowConcatenatedImages("Set");
            else
                ShowConcatenatedImages("Preview");
        }

        /// <summary>
        /// Commits in this order: preview, then for each camera a copy to its database, the shared
        /// configuration, the project's calibration file entry under the element name, and
        /// Lastcalibrate.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Preview_Click(sender, e);

            FENNEVAN.Configurations cs = new FENNEVAN.Configurations(track.ProjectInfo.PavementCalibrationFilename);

            for (int i = 0; i < calibrate.Length; i++)
            {
                dbs[i].Calibration = calibrate[i].Clone();

                PavementCalibration.Configuration.Add(calibrate[i]);
                cs.Set(calibrate[i].Name, calibrate[i].ToString());

                Lastcalibrate[i] = this.calibrate[i].Clone();
            }
        }

        /// <summary>
        /// Discards edits that were never Set by copying Lastcalibrate back into both calibrate and
        /// the databases. UpdateCurrentSetting also calls it, with null arguments, which it never
        /// reads.
        /// </summary>
        private void PavementCalibrateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            for (int i = 0; i < calibrate.Length; i++)
            {
                calibrate[i] = Lastcalibrate[i].Clone();
                dbs[i].Calibration = Lastcalibrate[i].Clone();
            }
        }

        /// <summary>
        /// Shows the last committed calibration: revert, re-lay boxes and preview labelled
        /// "Current".
        /// </summary>
        private void ShowCurrentCalibration_Click(object sender, EventArgs e)
        {
            UpdateCurrentSetting();
            PictureBoxLocation();
            ShowConcatenatedImages("Current");
        }

        /// <summary>
        /// Chains boxes left to right so that each crop's left edge meets the previous crop's right
        /// edge. For example, a previous box at X 0 with crop right 274 and this crop's left 24
        /// gives X 250.
        /// </summary>
        private void PictureBoxLocation()
        {
            //BuildingConcatnatePictureBox
            for (int i = 0; i < pictureBox.Length; i++)
            {
                if (i == 0)
                    pictureBox[i].Location = new Point(0, 0);
                else
                {
                    Rectangle crop1 = calibrate[i - 1].GetCrop(pictureBox[i-1].Size);
                    Rectangle crop2 = calibrate[i].GetCrop(pictureBox[i].Size);

                    Point par = new Point();
                    par.X = pictureBox[i - 1].Left + crop1.Right - crop2.Left;
                    // The box is placed so the crop tops line up. For example, a previous box at Y 0
                    // with crop top 20 and this crop Y 30 gives Y = -10.
                    par.Y = pictureBox[i - 1].Top + crop1.Top - crop2.Top;

                    pictureBox[i].Location = par;
                }
            }

            // Largest distance any box sits above the panel top; for example, a box at Y -10 gives
            // up = 10, and every box moves down 10.
            int up = 0;
            foreach (PictureBox p in pictureBox)
                up = Math.Max(up, p.Location.Y < 0 ? Math.Abs(p.Location.Y) : 0);

            foreach (PictureBox p in pictureBox)
                p.Location = new Point(p.Location.X, p.Location.Y + up);

            // Refreshes the blends for the new layout.
            p_LocationChanged(null, null);
        }

        /// <summary>
        /// Joins the rotated, cropped original of every box left to right. It draws red scale lines
        /// marking the summed ROI width and the ROI height, and places the result 15 px below the
        /// lowest box.
        /// </summary>
        private void ShowConcatenatedImages(String text)
        {
            if (pictureBox.Length < 0)
                return;

            if (pictureBox.Length == 1)
                return;

            //BuildingConcatnatePictureBox

            Bitmap b = new Bitmap(1, 1);

            int down = 0;
            double width = 0;
            double height = 0;

            for (int i = 0; i < pictureBox.Length; i++)
            {
                Bitmap p = (Bitmap)original[i].Clone();
                p.RotateFlip(calibrate[i].Rotate);
                p = Drawing.Images.Crop(p, calibrate[i].GetCrop(p.Size));

                //linking bitmap
                b = Drawing.Images.ConcatenateHorizontal(b, p);
                
                width += calibrate[i].ROISize.Width;
                // Assigned, not summed, so the last box's ROI height is used.
                height = calibrate[i].ROISize.Height;

                if (down < pictureBox[i].Bottom)
                    down = pictureBox[i].Bottom;

            }


            Drawing.Lines.DrawHorizontal(b, 10, Color.Red, (float)width);
            Drawing.Lines.DrawVertical(b, 10, Color.Red, (float)height);
            Drawing.String.DrawCenter(b, text, new Font(FontFamily.GenericSansSerif, 20));

            concatnateBox.Image = b;
            concatnateBox.Visible = true;
            concatnateBox.Location = new Point(0, down + 15);
        }

        /// <summary>
        /// Linear search by reference over the camera boxes.
        /// </summary>
        private int GetIndex(object sender)
        {
            // Returns -1 when the sender is not one of the camera
            // boxes, for example the preview box.
            for (int index = 0; index < pictureBox.Length; index++)
                if (sender == pictureBox[index])
                    return index;
            return -1;
        }

        /// <summary>
        /// Steps one quarter turn the other way through None, 270, 180, 90 and back to None, then
        /// calls Rotate90ImageSize once and redraws.
        /// </summary>
        private void rotateLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = GetIndex(pictureBoxSender);
            if (index == -1)
                return;

            if (calibrate[index].Rotate == RotateFlipType.RotateNoneFlipNone)
                calibrate[index].Rotate = RotateFlipType.Rotate270FlipNone;
            else if (calibrate[index].Rotate == RotateFlipType.Rotate270FlipNone)
                calibrate[index].Rotate = RotateFlipType.Rotate180FlipNone;
            else if (calibrate[index].Rotate == RotateFlipType.Rotate180FlipNone)
                calibrate[index].Rotate = RotateFlipType.Rotate90FlipNone;
            else if (calibrate[index].Rotate == RotateFlipType.Rotate90FlipNone)
                calibrate[index].Rotate = RotateFlipType.RotateNoneFlipNone;

            calibrate[index].Rotate90ImageSize();
            UpdateOriginal(index);
        }

        /// <summary>
        /// Steps None, 90, 180, 270 and back to None, then calls Rotate90ImageSize once and
        /// redraws.
        /// </summary>
        private void rotateRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = GetIndex(pictureBoxSender);
            if (index == -1)
                return;

            if (calibrate[index].Rotate == RotateFlipType.RotateNoneFlipNone)
                calibrate[index].Rotate = RotateFlipType.Rotate90FlipNone;
            else if (calibrate[index].Rotate == RotateFlipType.Rotate90FlipNone)
                calibrate[index].Rotate = RotateFlipType.Rotate180FlipNone;
            else if (calibrate[index].Rotate == RotateFlipType.Rotate180FlipNone)
                calibrate[index].Rotate = RotateFlipType.Rotate270FlipNone;
            else if (calibrate[index].Rotate == RotateFlipType.Rotate270FlipNone)
                calibrate[index].Rotate = RotateFlipType.RotateNoneFlipNone;

            calibrate[index].Rotate90ImageSize();
            UpdateOriginal(index);
        }

        /// <summary>
        /// Replaces any overlay on the box whose menu was opened with the plain labelled image.
        /// </summary>
        private void originalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = GetIndex(pictureBoxSender);

            UpdateOriginal(index);
        }

        /// <summary>
        /// Shows the rotated original with red scale lines for the calibrated image width and
        /// height, without the text label.
        /// </summary>
        private void imageSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = GetIndex(pictureBoxSender);

            Bitmap b = (Bitmap)original[index].Clone();
            b.RotateFlip(calibrate[index].Rotate);
            Drawing.Lines.DrawHorizontal(b, 10, Color.Red, calibrate[index].ImageSize.Width);
            Drawing.Lines.DrawVertical(b, 10, Color.Red, calibrate[index].ImageSize.Height);

            display[index] = b;

            UpdateDisplay(index);
        }

        /// <summary>
        /// Shows crop overlays on every box by pointing pictureBoxSender at each box in turn and
        /// calling the menu handler, so pictureBoxSender ends on the last box.
        /// </summary>
        void CropSize()
        {
            for (int i = 0; i < pictureBox.Length; i++)
            {
                pictureBoxSender = pictureBox[i];
                cropSizeToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Draws the crop in yellow on the rotated original and light-yellow scale lines marked
        /// with the ROI width and height along the crop's top and left edges.
        /// </summary>
        private void cropSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = GetIndex(pictureBoxSender);

            Bitmap b = (Bitmap)original[index].Clone();
            b.RotateFlip(calibrate[index].Rotate);
            Rectangle crop = calibrate[index].GetCrop(b.Size);
            
            Drawing.Rectangles.Draw(b, crop, Color.Yellow);
            Drawing.Lines.DrawHorizontal(b, crop.Y + 10, crop.Left, crop.Right, calibrate[index].ROISize.Width, Color.LightYellow);
            Drawing.Lines.DrawVertical(b, crop.X + 10, crop.Top, crop.Bottom, calibrate[index].ROISize.Height, Color.LightYellow);

            display[index] = b;
            UpdateDisplay(index);
        }


        /// <summary>
        /// The same button starts the search or, while it runs, requests cancellation. The panel is
        /// disabled so boxes cannot be dragged during the search.
        /// </summary>
        private void FindCalibration_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
            }
            else
            {
                progressBar1.Visible = true;
                panel1.Enabled = false;
                button3.Text = "Stop Finding Calibration";
                backgroundWorker1.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Runs on the worker thread. Locations are captured first, then each neighbouring pair is
        /// searched within 10 px of its current relative position in both axes. The search area is
        /// drawn in blue on both images, and the offset with the least difference is found, with
        /// progress reported through the worker.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Point[] offset = new Point[pictureBox.Length];
            Point[] previousLocation = new Point[pictureBox.Length];
            for (int i = 0; i < pictureBox.Length; i++)
            {
                previousLocation[i] = pictureBox[i].Location;
            }

            if (previousLocation.Length > 0)
                offset[0] = new Point(0, 0);

            for (int i = 1; i < pictureBox.Length; i++)
            {
                Point start = Drawing.Points.ShiftLeft(previousLocation[i], previousLocation[i - 1]);
                Point startmin = Drawing.Points.ShiftLeft(start, new Point(10, 10));
                Point stopmax = Drawing.Points.Shift(start, new Point(10, 10));

                Bitmap dInvert = (Bitmap)original[i - 1].Clone();
                Bitmap d = (Bitmap)original[i].Clone();

                dInvert.RotateFlip(calibrate[i-1].Rotate);
                d.RotateFlip(calibrate[i].Rotate);

                Bitmap b = (Bitmap)dInvert.Clone();
                // The region of the previous image from the search window's near corner to its far
                // edges; the same size at the origin of the next image marks the rows and columns
                // that would overlap.
                Rectangle rect = new Rectangle(startmin, new Size(b.Width - startmin.X, b.Height - startmin.Y));

                
                Drawing.Rectangles.InnerBoder(b, 1, Color.Black);
                Drawing.Rectangles.OuterBoder(b, rect, 2, Color.Blue);

                Callback.Picturebox.Image(pictureBox[i - 1], b);
                display[i - 1] = b;


                b = (Bitmap)d.Clone();
                rect = new Rectangle(0, 0, rect.Width, rect.Height);
                Drawing.Rectangles.InnerBoder(b, 1, Color.Black);
                Drawing.Rectangles.OuterBoder(b, rect, 2, Color.Blue);
                Drawing.String.DrawCenter(b, "Search\r\n\r\n", rect, Color.Blue, 20);
                Drawing.String.DrawCenter(b, "\r\n\r\nArea", rect, Color.Blue, 20);

                Callback.Picturebox.Image(pictureBox[i], b);
                display[i] = b;

                p_LocationChanged(null, null);
                offset[i] = ImageProcessing.ImageDifferent.LessDifferent(dInvert, d, startmin, stopmax, backgroundWorker1);

                // Puts back the labelled images once the pair is done.
                UpdateOriginal(i);
                UpdateOriginal(i - 1);
            }


            for (int i = 0; i < pictureBox.Length; i++)
            {
                // Locations are applied at the end, so every pair was searched against the
                // positions from before the search. Each offset is from the box before, so they
                // add up from the first box.
                if (i > 0) offset[i] = Drawing.Points.Shift(offset[i], offset[i - 1]);
                Callback.Picturebox.Location(pictureBox[i], offset[i]);
            }

        }

        /// <summary>
        /// Clamps the reported percentage into the bar's range. UserState must be an object array
        /// whose first item is the current difference.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage < progressBar1.Minimum ? progressBar1.Minimum : e.ProgressPercentage > progressBar1.Maximum ? progressBar1.Maximum : e.ProgressPercentage;

            label1.Text = "Diff = " + Convert.ToDouble(((object[])e.UserState)[0]).ToString("0.000");
        }

        /// <summary>
        /// Restores the button text and panel, and hides the progress bar, whether the search
        /// finished, was cancelled or failed.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            button3.Text = "Find Calibration";
            progressBar1.Visible = false;
            panel1.Enabled = true;

        }
        #endregion
        #endregion

        #region Measurment
        /// <summary>
        /// The sender is the width or the height Measure menu item; it decides which axis is
        /// measured and which value is updated.
        /// </summary>
        private void Measure_Click(object sender, EventArgs e)
        {
            measureIndex = GetIndex(pictureBoxSender);
            measureSender = sender;
            isDrawMeasure = true;

            MeasureStart();
        }

        /// <summary>
        /// Shows the unrotated original with instructions and brings the box to the front so
        /// neighbours do not cover the clicks.
        /// </summary>
        private void MeasureStart()
        {
            Bitmap b = (Bitmap)original[measureIndex].Clone();
            Drawing.String.DrawLeftTop(b, "Click to select the starting point.\r\nDouble Click to finish the measuring.");
            Callback.Picturebox.Image(pictureBox[measureIndex], b);
            display[measureIndex] = b;
            pictureBox[measureIndex].BringToFront();
        }

        /// <summary>
        /// Asks for the real length of the marked span, defaulting to the current value, and scales
        /// it to the full box. For example, 0.5 m entered over a 100 px span on a 300 px wide box
        /// gives 0.5 / 100 * 300 = 1.5 m. Empty or unparsable input leaves the value unchanged.
        /// </summary>
        private void MeasureFinish()
        {
            double value = 0;
            
            if (measureSender == WidthMeasure)
                value = calibrate[measureIndex].ImageWidth;
            else if (measureSender == HeightMeasure)
                value = calibrate[measureIndex].ImageHeight;

            String m = Forms.InputBox.GetString("Enter Length (m.)", "Measure", value.ToString(), -2, -2);
            if (m != "")
            {
                float n = 0;
                if (float.TryParse(m, out n))
                {
                    if (measureSender == WidthMeasure)
                    {
                        n = n / Math.Abs(ptMouseDown.X - previousMouseDown.X) * pictureBox[measureIndex].Width;
                        calibrate[measureIndex].ImageWidth = n;
                    }
                    else if (measureSender == HeightMeasure)
                    {
                        n = n / Math.Abs(ptMouseDown.Y - previousMouseDown.Y) * pictureBox[measureIndex].Height;
                        calibrate[measureIndex].ImageHeight = n;
                    }
                }
            }

            // Shows the new size on the measured box, which is still pictureBoxSender, then brings
            // boxes to the front in index order so later boxes lie on top again.
            imageSizeToolStripMenuItem_Click(null, null);

            for (int i = 0; i < pictureBox.Length; i++)
                pictureBox[i].BringToFront();
        }

        /// <summary>
        /// Draws on a clone of display so each mouse move replaces the previous line. The line is
        /// forced vertical for height and horizontal for width.
        /// </summary>
        private void DrawMeasureline(Point start, Point stop)
        {
            Bitmap b = (Bitmap)display[measureIndex].Clone();

            if (measureSender == HeightMeasure)
                stop.X = start.X;
            if (measureSender == WidthMeasure)
                stop.Y = start.Y;
            

            Drawing.Lines.DrawWithArrow(b, start, stop, Color.Red);

            Callback.Picturebox.Image(pictureBox[measureIndex], b);
        }

        /// <summary>
        /// Runs on every keystroke. Text that does not convert, such as an empty box, throws and is
        /// ignored, so the value only changes once the text is a number.
        /// </summary>
        private void InputImageSize_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double m = Convert.ToDouble(((ToolStripTextBox)sender).Text);
                int i = GetIndex(pictureBoxSender);

                if (sender == imageWidthToolStripTextBox)
                    calibrate[i].ImageWidth = (float)m;
                else if (sender == imageHeightToolStripTextBox)
                    calibrate[i].ImageHeight = (float)m;
            }
            catch { }
        }
        #endregion

		#region Initialization
        /// <summary>
        /// True while Space is the last key pressed; KeyPreview lets the form see keys before its
        /// controls.
        /// </summary>
        bool isZoom = false;

        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            panel1 = new System.Windows.Forms.Panel();
            concatnateBox = new System.Windows.Forms.PictureBox();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            label3 = new System.Windows.Forms.Label();
            numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            button4 = new System.Windows.Forms.Button();
            button1 = new System.Windows.Forms.Button();
            button2 = new System.Windows.Forms.Button();
            button3 = new System.Windows.Forms.Button();
            progressBar1 = new System.Windows.Forms.ProgressBar();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            rotateLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            rotateRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            originalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            imageSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            cropSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            imageWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            imageWidthToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            WidthMeasure = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            imageHeightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            imageHeightToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            HeightMeasure = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            regionOfInterestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editTopLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editBottomLineToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(concatnateBox)).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).BeginInit();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(panel1, 1, 0);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(992, 753);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.AutoScroll = true;
            panel1.Controls.Add(concatnateBox);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(90, 3);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(899, 747);
            panel1.TabIndex = 0;
            // 
            // concatnateBox
            // 
            concatnateBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            concatnateBox.Location = new System.Drawing.Point(90, 134);
            concatnateBox.Name = "concatnateBox";
            concatnateBox.Size = new System.Drawing.Size(100, 50);
            concatnateBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            concatnateBox.TabIndex = 3;
            concatnateBox.TabStop = false;
            concatnateBox.Visible = false;
            concatnateBox.MouseDown += new System.Windows.Forms.MouseEventHandler(pictureBox_MouseDown);
            concatnateBox.MouseMove += new System.Windows.Forms.MouseEventHandler(pictureBox_MouseMove);
            concatnateBox.MouseUp += new System.Windows.Forms.MouseEventHandler(pictureBox_MouseUp);
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanel1.Controls.Add(label3);
            flowLayoutPanel1.Controls.Add(numericUpDown1);
            flowLayoutPanel1.Controls.Add(button4);
            flowLayoutPanel1.Controls.Add(button1);
            flowLayoutPanel1.Controls.Add(button2);
            flowLayoutPanel1.Controls.Add(button3);
            flowLayoutPanel1.Controls.Add(progressBar1);
            flowLayoutPanel1.Controls.Add(label1);
            flowLayoutPanel1.Controls.Add(label2);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(81, 747);
            flowLayoutPanel1.TabIndex = 1;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(3, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(73, 13);
            label3.TabIndex = 8;
            label3.Text = "Image Frames";
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new System.Drawing.Point(3, 16);
            numericUpDown1.Maximum = new decimal(new int[] { -1486618624, 232830643, 0, 0 });
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new System.Drawing.Size(75, 20);
            numericUpDown1.TabIndex = 7;
            numericUpDown1.ValueChanged += new System.EventHandler(numericUpDown1_ValueChanged);
            // 
            // button4
            // 
            button4.Location = new System.Drawing.Point(3, 42);
            button4.Name = "button4";
            button4.Size = new System.Drawing.Size(75, 75);
            button4.TabIndex = 6;
            button4.Text = "Preview Calibration";
            button4.UseVisualStyleBackColor = true;
            button4.Click += new System.EventHandler(Preview_Click);
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(3, 123);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 75);
            button1.TabIndex = 0;
            button1.Text = "Set Calibration";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(set_Click);
            // 
            // button2
            // 
            button2.Location = new System.Drawing.Point(3, 204);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(75, 75);
            button2.TabIndex = 1;
            button2.Text = "Last Calibration";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(ShowCurrentCalibration_Click);
            // 
            // button3
            // 
            button3.Location = new System.Drawing.Point(3, 285);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(75, 75);
            button3.TabIndex = 4;
            button3.Text = "Find Calibration";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new System.EventHandler(FindCalibration_Click);
            // 
            // progressBar1
            // 
            progressBar1.Location = new System.Drawing.Point(3, 366);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(75, 23);
            progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            progressBar1.TabIndex = 5;
            progressBar1.Visible = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 392);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(35, 13);
            label1.TabIndex = 2;
            label1.Text = "label1";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 405);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(35, 13);
            label2.TabIndex = 3;
            label2.Text = "label2";
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { rotateLeftToolStripMenuItem, rotateRightToolStripMenuItem, toolStripSeparator1, originalToolStripMenuItem, imageSizeToolStripMenuItem, cropSizeToolStripMenuItem, toolStripSeparator2, imageWidthToolStripMenuItem, imageWidthToolStripTextBox, WidthMeasure, toolStripSeparator3, imageHeightToolStripMenuItem, imageHeightToolStripTextBox, HeightMeasure, toolStripSeparator4, regionOfInterestToolStripMenuItem, editTopLineToolStripMenuItem, editBottomLineToolStripMenuItem1 });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(164, 338);
            // 
            // rotateLeftToolStripMenuItem
            // 
            rotateLeftToolStripMenuItem.Name = "rotateLeftToolStripMenuItem";
            rotateLeftToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            rotateLeftToolStripMenuItem.Text = "Rotate Left";
            rotateLeftToolStripMenuItem.Click += new System.EventHandler(rotateLeftToolStripMenuItem_Click);
            // 
            // rotateRightToolStripMenuItem
            // 
            rotateRightToolStripMenuItem.Name = "rotateRightToolStripMenuItem";
            rotateRightToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            rotateRightToolStripMenuItem.Text = "Rotate Right";
            rotateRightToolStripMenuItem.Click += new System.EventHandler(rotateRightToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(160, 6);
            // 
            // originalToolStripMenuItem
            // 
            originalToolStripMenuItem.Name = "originalToolStripMenuItem";
            originalToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            originalToolStripMenuItem.Text = "Original";
            originalToolStripMenuItem.Click += new System.EventHandler(originalToolStripMenuItem_Click);
            // 
            // imageSizeToolStripMenuItem
            // 
            imageSizeToolStripMenuItem.Name = "imageSizeToolStripMenuItem";
            imageSizeToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            imageSizeToolStripMenuItem.Text = "Image Size";
            imageSizeToolStripMenuItem.Click += new System.EventHandler(imageSizeToolStripMenuItem_Click);
            // 
            // cropSizeToolStripMenuItem
            // 
            cropSizeToolStripMenuItem.Name = "cropSizeToolStripMenuItem";
            cropSizeToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            cropSizeToolStripMenuItem.Text = "Crop Size";
            cropSizeToolStripMenuItem.Click += new System.EventHandler(cropSizeToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(160, 6);
            // 
            // imageWidthToolStripMenuItem
            // 
            imageWidthToolStripMenuItem.Name = "imageWidthToolStripMenuItem";
            imageWidthToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            imageWidthToolStripMenuItem.Text = "Image Width (m.)";
            // 
            // imageWidthToolStripTextBox
            // 
            imageWidthToolStripTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            imageWidthToolStripTextBox.Name = "imageWidthToolStripTextBox";
            imageWidthToolStripTextBox.Size = new System.Drawing.Size(100, 21);
            imageWidthToolStripTextBox.TextChanged += new System.EventHandler(InputImageSize_TextChanged);
            // 
            // WidthMeasure
            // 
            WidthMeasure.Name = "WidthMeasure";
            WidthMeasure.Size = new System.Drawing.Size(163, 22);
            WidthMeasure.Text = "Measure on Image";
            WidthMeasure.Click += new System.EventHandler(Measure_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(160, 6);
            // 
            // imageHeightToolStripMenuItem
            // 
            imageHeightToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            imageHeightToolStripMenuItem.Name = "imageHeightToolStripMenuItem";
            imageHeightToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            imageHeightToolStripMenuItem.Text = "Image Height (m.)";
            // 
            // imageHeightToolStripTextBox
            // 
            imageHeightToolStripTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            imageHeightToolStripTextBox.Name = "imageHeightToolStripTextBox";
            imageHeightToolStripTextBox.Size = new System.Drawing.Size(100, 21);
            imageHeightToolStripTextBox.TextChanged += new System.EventHandler(InputImageSize_TextChanged);
            // 
            // HeightMeasure
            // 
            HeightMeasure.Name = "HeightMeasure";
            HeightMeasure.Size = new System.Drawing.Size(163, 22);
            HeightMeasure.Text = "Measure on Image";
            HeightMeasure.Click += new System.EventHandler(Measure_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(160, 6);
            // 
            // regionOfInterestToolStripMenuItem
            // 
            regionOfInterestToolStripMenuItem.Name = "regionOfInterestToolStripMenuItem";
            regionOfInterestToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            regionOfInterestToolStripMenuItem.Text = "Region of Interest";
            // 
            // editTopLineToolStripMenuItem
            // 
            editTopLineToolStripMenuItem.Name = "editTopLineToolStripMenuItem";
            editTopLineToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            editTopLineToolStripMenuItem.Text = "Edit Top Line";
            editTopLineToolStripMenuItem.Click += new System.EventHandler(editTopLineToolStripMenuItem_Click);
            // 
            // editBottomLineToolStripMenuItem1
            // 
            editBottomLineToolStripMenuItem1.Name = "editBottomLineToolStripMenuItem1";
            editBottomLineToolStripMenuItem1.Size = new System.Drawing.Size(163, 22);
            editBottomLineToolStripMenuItem1.Text = "Edit Bottom Line";
            editBottomLineToolStripMenuItem1.Click += new System.EventHandler(editTopLineToolStripMenuItem_Click);
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            // 
            // PavementCalibrateForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(992, 753);
            Controls.Add(tableLayoutPanel1);
            KeyPreview = true;
            Name = "PavementCalibrateForm";
            Text = "Pavement Calibration";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(PavementCalibrateForm_FormClosing);
            KeyDown += new System.Windows.Forms.KeyEventHandler(PavementCalibrateForm_KeyDown);
            KeyUp += new System.Windows.Forms.KeyEventHandler(PavementCalibrateForm_KeyUp);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(concatnateBox)).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            contextMenuStrip1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        #endregion
        #region GenerateControls

        private TableLayoutPanel tableLayoutPanel1;
		private Panel panel1;
		private PictureBox concatnateBox;
		private FlowLayoutPanel flowLayoutPanel1;
		private Button button1;
		private Button button2;
		private Label label1;
		private Label label2;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem rotateLeftToolStripMenuItem;
		private ToolStripMenuItem rotateRightToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem originalToolStripMenuItem;
		private ToolStripMenuItem imageSizeToolStripMenuItem;
		private ToolStripMenuItem cropSizeToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem imageWidthToolStripMenuItem;
        private ToolStripTextBox imageWidthToolStripTextBox;
		private ToolStripMenuItem imageHeightToolStripMenuItem;
		private ToolStripTextBox imageHeightToolStripTextBox;
        private BackgroundWorker backgroundWorker1;
        private Button button3;
        private ProgressBar progressBar1;
        private ToolStripMenuItem WidthMeasure;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem HeightMeasure;
        private Button button4;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem regionOfInterestToolStripMenuItem;
        private ToolStripMenuItem editTopLineToolStripMenuItem;
        private ToolStripMenuItem editBottomLineToolStripMenuItem1;

        /// <summary>
        /// The box whose context menu was last opened, or the box set by CropSize and
        /// UpdateCurrentSetting; every menu handler acts on it through GetIndex.
        /// </summary>
        object pictureBoxSender;

        /// <summary>
        /// True from a Measure click until the finishing double-click.
        /// </summary>
        bool isDrawMeasure = false;
        int measureIndex =0;
        /// <summary>
        /// True from an Edit Top or Edit Bottom click until the next click on any box.
        /// </summary>
        bool isEdit = false;

        Label label3;
        NumericUpDown numericUpDown1;
        #endregion

        #region Measure

        /// <summary>
        /// The menu item that started a measurement or line edit; both modes read it to choose
        /// width or height, and top or bottom.
        /// </summary>
        object measureSender = null;

        #endregion

        /// <summary>
        /// A new frame number reloads that frame for every camera.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            pavementIndex = (int)numericUpDown1.Value;
            UpdatePavementImages();
        }

        #region Edit Line

        /// <summary>
        /// Both the top-line and bottom-line items use this handler; the sender kept in
        /// measureSender tells them apart.
        /// </summary>
        private void editTopLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            measureSender = sender;
            EditStart();
        }

        /// <summary>
        /// Shows the rotated originals with a hint on the first box and blends them. It then takes
        /// the blended images back into display so the edit preview draws over the composite.
        /// </summary>
        private void EditStart()
        {
            isEdit = true;
            for (int i = 0; i < pictureBox.Length; i++)
            {
                Bitmap b = (Bitmap)original[i].Clone();
                b.RotateFlip(calibrate[i].Rotate);
                if (i == 0)
                    Drawing.String.DrawLeftTop(b, "Click to select the line.");
                Callback.Picturebox.Image(pictureBox[i], b);
                display[i] = b;
            }

            p_LocationChanged(null, null);

            for (int i = 0; i < pictureBox.Length; i++)
                display[i] = (Bitmap)pictureBox[i].Image;
        }

        /// <summary>
        /// Clamps the click, sets every camera's crop edge at that one screen row, and shows the
        /// new crops; Lastcalibrate is unchanged until Set.
        /// </summary>
        private void EditFinish(Point screenlocation)
        {
            screenlocation = GetScreenInboundPoint(screenlocation);
            for (int i = 0; i < pictureBox.Length; i++)
                calibrate[i] = GetEditElement(i, screenlocation).Clone();
            isEdit = false;

            CropSize();
        }

        /// <summary>
        /// Turns the screen point into the box's ratio scale, the same scale as Crop. A bottom edit
        /// keeps the top and sets the height to the point; a top edit keeps the bottom and moves
        /// the top. For example, with top 0.1 and bottom 0.9, a top edit at 0.3 gives Y 0.3 and
        /// height 0.6.
        /// </summary>
        private PavementCalibration.Element GetEditElement(int index, Point screenLocation)
        {
            PavementCalibration.Element result = calibrate[index].Clone();

            Point p = pictureBox[index].PointToClient(screenLocation);
            PointF pf = Drawing.Points.Ratio(p, pictureBox[index].Width, pictureBox[index].Height);

            if (measureSender == editBottomLineToolStripMenuItem1)
            {
                result.Crop = new RectangleF(result.Crop.Location, new SizeF(result.Crop.Width, pf.Y - result.Crop.Top)); 
            }
            else if (measureSender == editTopLineToolStripMenuItem)
            {
                result.Crop = new RectangleF(result.Crop.X, pf.Y, result.Crop.Width, result.Crop.Bottom - pf.Y); 
            }

            return result;
        }

        /// <summary>
        /// On each mouse move, previews the crop each box would get from this row on a clone of
        /// display, with yellow edge lines and the ROI scale lines.
        /// </summary>
        private void DrawEdit(Point screenlocation)
        {
            screenlocation = GetScreenInboundPoint(screenlocation);
            for (int i = 0; i < pictureBox.Length; i++)
            {
                Bitmap b = (Bitmap)display[i].Clone();
                PavementCalibration.Element calibrate2 = GetEditElement(i, screenlocation);

                Rectangle crop = calibrate2.GetCrop(pictureBox[i].Size);
                
                Drawing.Rectangles.Draw(b, crop, Color.Yellow);
                Drawing.Lines.DrawHorizontal(b, crop.Top, new Pen(Color.Yellow, 2));
                Drawing.Lines.DrawHorizontal(b, crop.Bottom, new Pen(Color.Yellow, 2));
                Drawing.Lines.DrawHorizontal(b, crop.Y + 10, new Pen(Color.LightYellow, 1));
                Drawing.Lines.DrawHorizontal(b, crop.Y + 10, crop.Left, crop.Right, calibrate2.ROISize.Width, Color.LightYellow);
                Drawing.Lines.DrawVertical(b, crop.X + 10, crop.Top, crop.Bottom, calibrate2.ROISize.Height, Color.LightYellow);


                Callback.Picturebox.Image(pictureBox[i], b);
                
            }
        }

        /// <summary>
        /// Clamps only the vertical coordinate, box by box, so that it lies within the box's rows;
        /// each box works on the point left by the boxes before it.
        /// </summary>
        Point GetScreenInboundPoint(Point screenlocation)
        {
            for (int i = 0; i < pictureBox.Length; i++)
            {
                Point p = pictureBox[i].PointToClient(screenlocation);
                if (p.Y < 0)
                {
                    p.Y = 0;
                    screenlocation = pictureBox[i].PointToScreen(p);
                }
                if (p.Y > pictureBox[i].Height)
                {
                    p.Y = pictureBox[i].Height;
                    screenlocation = pictureBox[i].PointToScreen(p);
                }
            }

            return screenlocation;
        }
        #endregion

        /// <summary>
        /// Any key other than Space clears the flag.
        /// </summary>
        private void PavementCalibrateForm_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Space)
            isZoom = true;
            else
            isZoom = false;

        }

        private void PavementCalibrateForm_KeyUp(object sender, KeyEventArgs e)
        {
            isZoom = false;
        }
    }
}
