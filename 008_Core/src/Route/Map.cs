/*
 * Draws a route as a horizontal strip of labeled, colored sections, each as wide as its share of
 * the total distance, and shows the bitmap in the picture box. One rendering takes the route
 * database and a current surveyed distance; the other sizes sections from an odometer database.
 * Each call remembers its databases so a resize redraws in the same mode. Each call also caches
 * the finished strip so ShowCurrent can overlay a marker, so ShowCurrent needs a successful
 * DrawRoute first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using Callback;
using Drawing;

namespace Core.Route
{
    public class Map : Form
    {
        private bool isPlayback = false;
        public bool IsPlayback { set { isPlayback = value; } }

        /// <summary>
        /// Set by the DrawRoute overloads; the parameterless DrawRoute picks its mode by which of
        /// these are non-null.
        /// </summary>
        private Database db = null;
        private Devices.Odometer.Database odoDb = null;

        private Database data;
        private Bitmap background;
        /// <summary>
        /// Unmarked copy of the last strip; ShowCurrent clones it so markers never pile up.
        /// </summary>
        private Bitmap backgrondImage = null;

        public Map()
        {
            InitializeComponent();
        }
        /// <summary>
        /// db, odoDb and the cached strip are kept, so a later resize redraws the last route over
        /// this blank image.
        /// </summary>
        public void Clear()
        {
            data = new Database();
            background = Drawing.Rectangles.Fill(pictureBox1.Size, Drawing.Default.ControlColor);
            Callback.Picturebox.Image(pictureBox1, background);
        }

        public void DrawRoute()
        {
            // With only db set, redraws with a surveyed distance of zero, because the distance
            // given to the earlier call is not stored.
            if (db != null && odoDb != null) DrawRoute(db, odoDb);
            else if (db != null) DrawRoute(db);
        }
        public void DrawRoute(Database db)
        {
            DrawRoute(db, 0);
        }
        public void DrawRoute(Database db, Double ddistance)
        {
            // Any exception is swallowed and the previous picture and cached strip stay shown,
            // though this.db is already replaced.
            try
            {   this.db = db;

                Bitmap map = new Bitmap(pictureBox1.Width, pictureBox1.Height);

                // Pixels per distance unit; stays 0 when the survey distance is 0, so every
                // rectangle has zero width.
                Double totalDistance = db.SurveyDistance();
                Double pixel = 0;
                if (totalDistance != 0)
                    pixel = (map.Width) / totalDistance;

                Double totalSurveyingSection = db.SurveyingSectionDistace();
                // When surveying has passed the planned surveying-section length, the overshoot
                // widens the total so the strip still fits: width 300, total 10, section 2 and
                // ddistance 3 give 300 / 11 ≈ 27.3.
                if (db.Count > 0)
                {   if (totalSurveyingSection < ddistance)
                    {   pixel = (map.Width) / (totalDistance + ddistance - totalSurveyingSection);
                    }
                }

                Double graphDistance = 0;
                for (int i = 0; i < db.Count; i++)
                {   Element element = (Element)db.Get(i);

                    if (element.Status == Core.Enum.ProjectStatusEnum.Surveying)
                    {   Rectangle rect = new Rectangle((int)(pixel * graphDistance), 0, (int)(pixel * ddistance), map.Height);

                        Color bcolor = Color.GreenYellow;
                        Color fcolor = Color.Black;
                        // These checks run in order, so later ones win: within 1 of the plan is
                        // yellow, within 0.5 red, and past the plan dark red with white text.
                        if (Math.Abs(element.Distance - ddistance) < 1) bcolor = Color.Yellow;
                        if (Math.Abs(element.Distance - ddistance) < 0.5) bcolor = Color.Red;
                        if (element.Distance < ddistance)
                        {   bcolor = Color.DarkRed;
                            fcolor = Color.White;
                        }

                        Rectangles.FillWithInnerBorder(map, new SolidBrush(bcolor), rect, Color.Black, 1);

                        Rectangle rect2 = new Rectangle((int)(pixel * graphDistance), 0, (int)(pixel * Math.Max(ddistance, element.Distance)), map.Height);
                        Drawing.String.DrawCenter(map, element.ID + "\r\n" + db.GetSurveySTAString(ddistance), rect2, fcolor);

                       // Overshoot is added here and the planned distance just below, so the next
                       // section starts after ddistance: planned 2 and surveyed 3 advance by 1 + 2
                       // = 3.
                       if (element.Distance < ddistance)
                           graphDistance += ddistance-element.Distance;
                    }
                    else if (element.Distance > 0)
                    {
                        Rectangle rect = new Rectangle((int)(pixel * graphDistance), 0, (int)(pixel * element.Distance), map.Height);

                        Color bcolor = Color.Wheat;
                        if (element.Status == Core.Enum.ProjectStatusEnum.Done)
                            bcolor = Color.LightGreen;
                        else if (element.Status == Core.Enum.ProjectStatusEnum.Pause)
                            bcolor = Color.LightGray;

                        Rectangles.FillWithInnerBorder(map, new SolidBrush(bcolor), rect, Color.Black, 1);
                        Drawing.String.DrawCenter(map, element.ID + "\r\n\r\n", rect, Color.Black);
                        Drawing.String.DrawCenter(map, "\r\n\r\n" + element.Distance.ToString("0.000") + " km.", rect, Color.Black);
                    }

                    // Ajust graphDistance
                    graphDistance += element.Distance;

                    // Drawn for every element, so a zero-distance one that got no rectangle still
                    // shows as a line.
                    Lines.DrawVertical(map, (int)(pixel * graphDistance), new Pen(Color.Black, 2));
                }

                backgrondImage = (Bitmap)map.Clone();
                Callback.Picturebox.Image(pictureBox1, map);
            } catch {}
        }

        /// <summary>
        /// Widths come from SectionDistance(i, odoDb) and the scale from SurveyDistanceAll(odoDb),
        /// so the Surveying status plays no part here.
        /// </summary>
        public void DrawRoute(Database db, Devices.Odometer.Database odoDb)
        {
            try
            {
                this.db = db;
                this.odoDb = odoDb;

                Bitmap map = new Bitmap(pictureBox1.Width, pictureBox1.Height);

                Double totalDistance = db.SurveyDistanceAll(odoDb);
                Double pixel = 0;
                if (totalDistance != 0)
                    pixel = (map.Width) / totalDistance;

                Double graphDistance = 0;
                for (int i = 0; i < db.Count ; i++)
                {
                    Element element = (Element)db.Get(i);
                    Double distance = db.SectionDistance(i,odoDb);

                    Rectangle rect = new Rectangle((int)(pixel * graphDistance), 0, (int)(pixel * distance), map.Height);

                    Color bcolor = Color.Wheat;
                    // A section off the route is gray and gets the unroute keyword in parentheses
                    // after its ID, unless the ID already contains it.
                    if (!element.isRoute) bcolor = Color.LightGray;
                    string text = element.ID + (element.isRoute || element.ID.Contains(element.UnrouteKeyword) ? "" : " (" + element.UnrouteKeyword + ")") + "\r\n" + distance.ToString("0.000") + " km.";

                    Rectangles.FillWithInnerBorder(map, new SolidBrush(bcolor), rect, Color.Black, 1);
                    Drawing.String.DrawCenter(map, text, rect, Color.Black);

                    // Ajust graphDistance
                    graphDistance += distance;
                    Lines.DrawVertical(map, (int)(pixel * graphDistance), new Pen(Color.Black, 2));
                }
                backgrondImage = (Bitmap)map.Clone();
                Callback.Picturebox.Image(pictureBox1, map);
            }
            catch { }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (isPlayback)
            {
            }
        }

        private void pictureBox1_SizeChanged(object sender, EventArgs e)
        {
            // This also fires on docking resizes before any route is set, when DrawRoute() draws
            // nothing.
            DrawRoute();
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {   if (this.FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {   InterfacePopMain main = (InterfacePopMain)this.MdiParent;
                // The click position goes to the MDI parent as a fraction of the width: x 146 on a
                // 292-pixel box gives 0.5.
                if (main != null) main.SetOdoSelectedDistance((Double)e.X / pictureBox1.Width);
            }
        }

        /// <summary>
        /// k is a width fraction, as in the mouse-up handler: 0.5 on a 292-pixel strip puts the red
        /// line at x 146.
        /// </summary>
        public void ShowCurrent(Double k)
        {   Bitmap bmp = (Bitmap)backgrondImage.Clone();

            Lines.DrawVertical(bmp, (Int32)(k * bmp.Width), new Pen(Color.Red, 3));
            Picturebox.Image(pictureBox1, bmp);
        }

        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        private TableLayoutPanel tableLayoutPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(292, 50);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            this.pictureBox1.SizeChanged += new System.EventHandler(this.pictureBox1_SizeChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(150, 38);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // Map
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 50);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Map";
            this.Text = "Map";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
