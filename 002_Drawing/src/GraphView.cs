/*
 * Plots one or more numeric series as connected dots on a form, with a value axis on the left, an
 * index axis above, scroll bars, zoom buttons and one checkbox per series to hide it. Callers add
 * series with Add (and optional index labels with AddXBar), then call ShowData, which finds the
 * overall value range and the longest series length before the first Draw. Draw renders the value
 * axis, then the index axis, then the plot, because the axes set the pixel scales h and w and the
 * grid spacings, and their auto-sized picture boxes set the plot's size. Zooming, scrolling and
 * clicks change the visible window and redraw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections;

namespace Drawing {
    public class GraphView : Form {
        /// <summary>
        /// Each entry is one series, itself an ArrayList whose elements are parsed as floats; null
        /// elements are gaps. The checkbox at the same position in dataCheckboxFlowLayout and the
        /// color at the same position in colorList belong to it.
        /// </summary>
        private System.Collections.ArrayList datalist = new System.Collections.ArrayList();
        private System.Collections.ArrayList colorList = new System.Collections.ArrayList();
        private System.Collections.ArrayList xBar = null;
        /// <summary>
        /// X holds the maximum and Y the minimum value over all series; the ±1e9 pair marks "not
        /// computed yet".
        /// </summary>
        private PointF overAllMaxMin = new PointF(-1e+09f, 1e+09f);
        /// <summary>
        /// Visible value range, X = top, Y = bottom, with the same sentinel pair until MaxMinData
        /// first runs.
        /// </summary>
        private PointF displayMaxMin = new PointF(-1e+09f, 1e+09f);
        /// <summary>
        /// The visible index window is [startDisplayIndex, startDisplayIndex + displayIndexRange];
        /// both may be fractional after zooming.
        /// </summary>
        private double startDisplayIndex = 0;
        private double displayIndexRange = 0;
        /// <summary>
        /// Length of the longest series seen so far.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// Multiplier from data values to integer scroll bar positions, so small value ranges still
        /// get usable scroll steps.
        /// </summary>
        private double scrolly = 1;

        /// <summary>
        /// Pixel height of the index-axis bitmap.
        /// </summary>
        private int barsize = 44;
        /// <summary>
        /// w is pixels per index and h is pixels per value unit, both set while drawing the axes.
        /// </summary>
        private double w = 0;
        private double h = 0;
        /// <summary>
        /// Grid and tick spacing in pixels, vertical (hline) and horizontal (wline), shared by the
        /// axes and the plot background.
        /// </summary>
        private float hline = 0;
        private float wline = 0;

        private bool isZoom = false;
        private bool isHZoom = false;
        private bool isVZoom = false;
        /// <summary>
        /// The last full plot without overlays; previews and value labels are drawn on clones of
        /// it.
        /// </summary>
        private Bitmap background = null;

        public GraphView() {
            InitializeComponent();
            datalist.Clear();
            // Removes the placeholder checkbox, so checkbox i lines up with series i in datalist.
            dataCheckboxFlowLayout.Controls.Clear();
        }

        public void AddXBar(System.Collections.ArrayList xbar) {
            xBar = xbar;
        }

        public void Add(System.Collections.ArrayList data) {
            // The default name uses the number of series already added, giving "Data 0", "Data 1"
            // and so on.
            Add(data, Colors.NewColor(colorList),"Data "+ datalist.Count);
        }

        public void Add(System.Collections.ArrayList data,string name) {
            Add(data, Colors.NewColor(colorList), name);
        }

        public void Add(System.Collections.ArrayList data,Color c,string name) {
            datalist.Add(data);
            colorList.Add(c);
            CheckBox check=new CheckBox();
            check.Text = name;
            check.Name = name;
            check.AutoSize = true;
            check.ForeColor = c;
            check.Checked = true;

            // Each new checkbox starts checked, and toggling it redraws so the series appears or
            // disappears.
            check.CheckedChanged+=new EventHandler(checkbox_CheckedChanged);
            dataCheckboxFlowLayout.Controls.Add(check);
        }

        private void checkbox_CheckedChanged(object sender, EventArgs e) {
            Draw();
        }

        /// <summary>
        /// Showメソッドを実行する前に、このメソッド使う、表示範囲などの計算
        /// </summary>
        public void ShowData() {
            MaxMinData();
            Draw();
        }

        /// <summary>
        /// Scans every non-null element; float.Parse throws on a non-numeric element here, while
        /// the drawing code uses TryParse.
        /// </summary>
        private void MaxMinData() {
            float max = -1e+09f, min = 1e+09f;
            for (int i = 0; i < datalist.Count; ++i)
            {
                // count only grows, so a later call never shrinks it.
                count = Math.Max(((System.Collections.ArrayList)datalist[i]).Count, count);
                foreach (var data in ((System.Collections.ArrayList)datalist[i])) {
                    if (data != null) {
                        float value = float.Parse(data.ToString());
                        if (max < value) max = value;
                        if (min > value) min = value;
                    }
                }
            }
                if (max == min) { // グラフが一直線になるエラーの回避（max=min=2のとき、max=3,min=1になる）
                    max++;
                    min--;
                }
                // The visible window is set only on the first call, while displayMaxMin still
                // holds the sentinel; later calls keep the user's zoom and scroll position.
                if (displayMaxMin.X == -1e+09f && displayMaxMin.Y == 1e+09f) {
                    displayMaxMin = new PointF(max,min);
                    startDisplayIndex=0;
                    displayIndexRange = count;
                }
            overAllMaxMin = new PointF(max, min);

            // With a range under 100 the scroll bar is scaled to about 100 steps; for example
            // values 0..2 give scrolly 50 and a vertical scroll bar from 0 to 100.
            if (max - min < 100) scrolly = 100 / (max - min); // 値が小さいとき
            else scrolly = 1.0; // 値が大きいとき

            hScrollBar1.Maximum = count;
            hScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = (int)(max * scrolly + 0.5);
            vScrollBar1.Minimum = (int)(min * scrolly + 0.5);
            SetLargeChange();
        }


        /// <summary>
        /// データをパネルに描く
        /// </summary>
        private void Draw() {
            // Order matters: the axis methods set h, hline, w and wline, and their images resize
            // the auto-size picture boxes whose sizes DrawGraph reads.
            DrawYBar();
            DrawXBar();
            DrawGraph();
        }

        private void DrawYBar() {
            Color color = Color.Black;
            SizeF yMaxStrSize = Drawing.String.MeasureString(displayMaxMin.X.ToString("0.00"));
            // The axis is as wide as the label of the top value plus 5 pixels, and as tall as the
            // client area minus the index axis and horizontal scroll bar, at least 100.
            Bitmap yDestination = Rectangles.Fill(new Size((int)(yMaxStrSize.Width + 5), Math.Max(ClientSize.Height - barsize - hScrollBar1.Height, 100)), Default.ControlColor);
            Lines.DrawVertical(yDestination, yDestination.Width - 1, new Pen(color));
            double yDistance = displayMaxMin.X - displayMaxMin.Y;
            h = yDestination.Height / yDistance;
            // The tick spacing is at least one label height and at most a tenth of the axis; for
            // example height 300 and range 2 give h = 150, which is capped to 30.
            if (h < yMaxStrSize.Height) hline = (int)yMaxStrSize.Height; 
            else if (h > yDestination.Height/10) hline =yDestination.Height / 10;
            else hline =(int)h;
            Drawing.String.ClearArray();
            // Ticks start one spacing above the bottom and go up; each label is the value at that
            // pixel, (Height − line) / h + bottom.
            for (float line = yDestination.Height-hline ;line >=0; line -= hline) {
                Lines.DrawHorizontal(yDestination, line, yDestination.Width - 3, yDestination.Width, color,false);
                Drawing.String.DrawRightCenter(yDestination,
                    ((yDestination.Height - line) / h + displayMaxMin.Y).ToString("0.00"),
                    new SolidBrush(color), Default.font, new Point(yDestination.Width - 4, (int)line),true);
            }
            Image(yPictureBox, yDestination);
            // Moves the scroll thumb to the scaled visible minimum.
            ScrollBar(vScrollBar1, (int)(displayMaxMin.Y*scrolly));
        }
        private void DrawXBar() {
            Color color = Color.Black;
            SizeF xMaxStrSize =Drawing.String.MeasureString((startDisplayIndex + displayIndexRange).ToString("0"));
            // Width is what remains of the client area after the value axis, the button panel and
            // the vertical scroll bar, at least 100.
            Bitmap xDestination = Rectangles.Fill(new Size(Math.Max(ClientSize.Width - yPictureBox.Width - flowLayoutPanel1.Width - vScrollBar1.Width, 100), barsize), Default.ControlColor);
            Lines.DrawHorizontal(xDestination, xDestination.Height - 1, new Pen(color));
            w = xDestination.Width / (double)displayIndexRange;
            // If labels would crowd, the spacing becomes a whole number of indices at least twice
            // the label width; label width 20 and w = 4 give (int)(40/4 + 1) = 11 indices, 44
            // pixels.
            if (w < xMaxStrSize.Width * 1.5) wline = (float)((int)(xMaxStrSize.Width * 2 / w + 1) * w);
            else wline = (float)w;
            Drawing.String.ClearArray();
            // The first tick falls on the next whole index after the window start; start 3.4 and w
            // = 10 put it at 6 pixels, index 4.
            for (float line = (float)(((int)startDisplayIndex + 1 - startDisplayIndex) * w); line < xDestination.Width; line += wline) {
                Lines.DrawVertical(xDestination, line, xDestination.Height, xDestination.Height - 4, color,false);
                int index= (int)(line / w + startDisplayIndex);
                string text = "";
                if (xBar != null) {
                    if(index>=0 && index< xBar.Count)text+= xBar[index].ToString();
                    
                }
                // The label is the xBar entry for that index (if any) on the upper line and the
                // index number below it.
                text += "\r\n"+index.ToString("0");

                Drawing.String.DrawCenterButtom(xDestination,
                   text,
                    new SolidBrush(color), Default.font, new Point((int)line, xDestination.Height - 4), true);
            }
            Image(xPictureBox, xDestination);
            ScrollBar(hScrollBar1, (int)startDisplayIndex);
        }

        private delegate void ImageDelegate(PictureBox picture,Bitmap bitmap);
        /// <summary>
        /// Marshals to the control's thread with Invoke when called from another thread; otherwise
        /// sets the image and repaints at once.
        /// </summary>
        private void Image(PictureBox picture,Bitmap bitmap) {
            if (picture.InvokeRequired) {
                ImageDelegate d = new ImageDelegate(this.Image);
                this.Invoke(d, picture, bitmap);
            } else {
                picture.Image = bitmap;
                picture.Refresh();
            }
        }

        private delegate void ScrollBarDelegate( ScrollBar hScrollBar, int value);
        public void ScrollBar(ScrollBar hScrollBar,int value) {
            if (hScrollBar.InvokeRequired) {
                hScrollBar.Invoke(new ScrollBarDelegate(this.ScrollBar), hScrollBar, value);
            } else hScrollBar.Value = (value<hScrollBar.Minimum ? hScrollBar.Minimum : value>hScrollBar.Maximum ? hScrollBar.Maximum : value);
        }

        /// <summary>
        /// つまりグラフを描くメソッド。クッソ重い
        /// </summary>
        private void DrawGraph()
        {
            // The plot is sized to the index axis width and the value axis height so that grid
            // lines line up with the ticks.
            background = Rectangles.Fill(new Size(xPictureBox.Width, yPictureBox.Height), Color.White);
            for (float line = background.Height; line >= 0; line -= hline)
            {
                 Lines.DrawHorizontal(background, line, 0, background.Width, Color.LightGray,false);
            }
            for (float line = (float)(((int)startDisplayIndex + 1 - startDisplayIndex) * w);
            line < background.Width; line += wline) {
                Lines.DrawVertical(background, line, 0, background.Height, Color.LightGray, false);
            }
            // Holds each series' previous point; null means the line restarts at the next point.
            ArrayList oldGraphPoints = new ArrayList();
            for (int i = 0; i < datalist.Count; ++i) oldGraphPoints.Add(null);
            int offset= 1;
            // When there are more indices than pixels, indices are skipped; range 3000 on 1000
            // pixels draws every third index.
            if (displayIndexRange > background.Width) offset = (int)(displayIndexRange / background.Width);
            // The loop runs one index before and past the window so lines reach the plot edges.
            for (int index = (int)startDisplayIndex - 1; index < (int)(startDisplayIndex + displayIndexRange) + 2; index += offset)
            {
                int x = GetXPixel(index);
                for (int i = 0; i < datalist.Count; ++i) {
                    if (((CheckBox)dataCheckboxFlowLayout.Controls[i]).Checked && 
                        index >= 0 && 
                        index < ((System.Collections.ArrayList)datalist[i]).Count && 
                        ((System.Collections.ArrayList)datalist[i])[index] != null) {
                        float value;
                        float.TryParse(((System.Collections.ArrayList)datalist[i])[index].ToString(),out value);
                        // Values map upward from the bottom edge: bottom of the visible range at
                        // pixel Height, each unit h pixels higher.
                        int y = background.Height - (int)((value - displayMaxMin.Y) * h);
                        Ellipse.Fill(background, new Point(x, y), new Size(5, 5), (Color)colorList[i]);
                        if (oldGraphPoints[i]!=null)Lines.Draw(background, (Point)oldGraphPoints[i], new Point(x, y),new Pen( (Color)colorList[i]),false, false, Default.color, default(Size), "" );
                        oldGraphPoints[i] = new Point(x, y);
                    } else
                        oldGraphPoints[i] = null;
                }
            }
            Image(graphArea, background);
        }

        private void GraphView_SizeChanged(object sender, EventArgs e) {
            Draw();
        }

        private void GraphView_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Shared by the zoomIn, hZoom and vZoom buttons; the mode set depends on which button sent
        /// the click.
        /// </summary>
        private void zoomIn_Click(object sender, EventArgs e) {
            var button = sender as Button;
            // The button is a toggle. DarkGray marks the active mode, and every button and mode is
            // reset first, so only one mode is active at a time.
            bool turnOn = !button.BackColor.Equals(Color.DarkGray);
            // 色の再設定
            ResetZoom();
            if (turnOn)
            {
                button.BackColor = Color.DarkGray;
            }
            else {
                button.BackColor = Default.ControlColor;
                // Turning the mode off puts back the plain plot, removing any preview rectangle.
                Image(graphArea, background);   // 色を戻して、再取得
            }
            // BackColor色がDarkGrayだったらzoomIn/vZoom/hZoomの処理が走る
            if (button == zoomIn) isZoom = turnOn;
            else if (button == vZoom) isVZoom = turnOn;
            else if (button == hZoom) isHZoom = turnOn;
            SetLargeChange();
        }

        private void ZoomOut_Click(object sender, EventArgs e) {
            ResetZoom();
            // Doubles both ranges around their centers; start 100 with range 50 becomes start 75
            // with range 100, and values 0..2 become −1..3. Neither is clamped to the data.
            startDisplayIndex -= displayIndexRange/2;
            displayIndexRange *= 2;
            float newRange = (displayMaxMin.X - displayMaxMin.Y) / 2;
            displayMaxMin.X += newRange;
            displayMaxMin.Y -= newRange;
            SetLargeChange();
            Draw();
        }

        private void SetLargeChange() {
            // With Minimum 0 and Maximum count this equals displayIndexRange, so one page step
            // moves by one visible window; count 200 and range 50 give 50.
            hScrollBar1.LargeChange = (int)((double)displayIndexRange / (count + 1) * (double)(hScrollBar1.Maximum - hScrollBar1.Minimum + 1));
            // The page step is the visible share of the overall value range times the scroll span;
            // overall 0..2 with scrolly 50 and visible 0..1 give 50.
            vScrollBar1.LargeChange = (int)((double)(displayMaxMin.X - displayMaxMin.Y) / (double)(overAllMaxMin.X - overAllMaxMin.Y) * (vScrollBar1.Maximum - vScrollBar1.Minimum));
        }

        private void graphArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (isZoom || isHZoom || isVZoom) {
                Bitmap destination = (Bitmap)background.Clone();
                // The preview covers a quarter of the plot centered on the cursor; horizontal mode
                // spans the full height and vertical mode the full width.
                int width = destination.Width / 4;
                int height = destination.Height / 4;
                Rectangle rect;
                if (isHZoom) rect = new Rectangle(e.X - width / 2, 0, width, destination.Height - 1);
                else if (isVZoom) rect = new Rectangle(0, e.Y - height / 2, destination.Width - 1, height);
                else rect = new Rectangle(e.X - width / 2, e.Y - height / 2, width, height);
                Rectangles.Draw(destination, rect, Color.Red);
                // The previous preview is released; the stored background stays.
                System.Drawing.Image previous = graphArea.Image;
                Image(graphArea, destination);
                if (previous != background) previous.Dispose();
            }
        }

        private void ResetZoom() {
            isZoom = false;
            isHZoom = false;
            isVZoom = false;
            zoomIn.BackColor = Default.ControlColor;
            hZoom.BackColor = Default.ControlColor;
            vZoom.BackColor = Default.ControlColor;
        }

        private void graphArea_MouseUp(object sender, MouseEventArgs e)
        {
            
            if (isZoom || isHZoom || isVZoom) {
                Bitmap destination = (Bitmap)background.Clone();
                int width = destination.Width / 4;
                int height = destination.Height / 4;
                // The zoom area is always the quarter-size rectangle centered on the cursor; each
                // mode uses only its own axis from it.
                Rectangle rect = new Rectangle(e.X - width / 2, e.Y - height / 2, width, height);
                if (isZoom || isHZoom) {
                    // For example plot width 800, w = 4 and a click at x = 300 give left 200, so
                    // the window start moves 50 indices and the range becomes 50.
                    startDisplayIndex += rect.Left / w;
                    displayIndexRange = width / w;
                }
                if (isZoom || isVZoom) {
                    // Both bounds are read against the old bottom value, which is still in
                    // displayMaxMin.Y when the top is computed.
                    displayMaxMin.X = (float)((destination.Height - rect.Top) / h + displayMaxMin.Y);
                    displayMaxMin.Y = (float)((destination.Height - rect.Bottom) / h + displayMaxMin.Y);
                }
               SetLargeChange();
                // One zoom per activation: the mode switches off after it is applied.
                ResetZoom();
                Draw();
            } else {
                // A click outside zoom mode shows the values at the nearest index.
                int index = GetIndex(e.Location.X);
                ShowDataAt(index);
                if (MdiParent != null) {
                    string parentName = MdiParent.Name;
                    // The parent's Name briefly carries "MdiUpadate", this window's title without
                    // spaces, and the index; toggling Enabled twice leaves it unchanged but raises
                    // its change events while that text is set, then the name is restored.
                    MdiParent.Name = "MdiUpadate " + this.Text.Replace(" ", "") + " " + index;
                    MdiParent.Enabled = !MdiParent.Enabled;
                    MdiParent.Enabled = !MdiParent.Enabled;
                    MdiParent.Name = parentName;
                }
            }
        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e) {
            // The window start snaps to the whole index of the thumb position.
            startDisplayIndex = hScrollBar1.Value;
            Draw();
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e) {
            float range = displayMaxMin.X - displayMaxMin.Y;
            // Keeps the visible value span and derives the bottom from the thumb; scrolly 50 and
            // value 25 give bottom 0.5.
            displayMaxMin.Y = (float)(vScrollBar1.Value / scrolly);
            displayMaxMin.X = displayMaxMin.Y + range;
            Draw();
        }

        private void normal_Click(object sender, EventArgs e) {
            ResetZoom();
            // Restores the full range found by MaxMinData and the whole index span.
            displayMaxMin = overAllMaxMin;
            startDisplayIndex = 0;
            displayIndexRange = count;
            Draw();

        }

        /// <summary>
        /// MdiUpadate Rectangle 1　とか文字列が送られてきて実行
        /// </summary>
        /// <param name="index">index.</param>
        public void ShowDataAt(int index) {
            // The test is strict, so an index equal to the window start also recenters.
            if (!(startDisplayIndex < index && index < startDisplayIndex + displayIndexRange))
            { // indexが表示範囲外だったら、表示範囲がindexの真ん中に来るように表示範囲を再設定
                // Centers the index but clamps the start to [0, count − range]; count 200, range
                // 50 and index 190 give start 150.
                startDisplayIndex = Math.Max(0,Math.Min(index - displayIndexRange/2, count-displayIndexRange));
                Draw();
            }
            Bitmap destination = (Bitmap)background.Clone();
            float x = GetXPixel(index);
            Lines.DrawVertical(destination, (int)x, Color.DarkGray);
            float y = 0;
            // One line height is measured from a single character to stack the labels.
            SizeF strSize = Drawing.String.MeasureString("a", Default.font, destination);
            for (int i = 0; i < datalist.Count; ++i) {
                if (((CheckBox)dataCheckboxFlowLayout.Controls[i]).Checked &&
                        index >= 0 &&
                        index < ((System.Collections.ArrayList)datalist[i]).Count &&
                        ((System.Collections.ArrayList)datalist[i])[index] != null) {
                        float value;
                        float.TryParse(((System.Collections.ArrayList)datalist[i])[index].ToString(),out value);
                        // Each visible series at this index prints its checkbox text and value
                        // with five decimals, starting at the marker line.
                        Drawing.String.DrawLeftTop(destination, "["+ dataCheckboxFlowLayout.Controls[i].Text+"] "+value.ToString("N5"), (Color)colorList[i], new PointF(x, y));
                        y += strSize.Height;
                    }
                }
            Image(graphArea, destination);
        }

        private int GetXPixel(int index) {
            // GetXPixel and GetIndex convert between indices and plot pixels through w and the
            // window start.
            return (int)((index - startDisplayIndex) * w);
        }

        private int GetIndex(int xPixel) {
            // Rounds to the nearest index; w = 4, start 10 and x = 9 give 2.25 + 0.5 + 10 = 12.75,
            // so index 12.
            return (int)((xPixel / w)+0.5 + startDisplayIndex);
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a grid with the value axis in column 0, the index axis, plot and horizontal
        /// scroll bar in column 1, the vertical scroll bar in column 2, and the buttons and series
        /// checkboxes in column 3; hZoom and vZoom share zoomIn's click handler.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphView));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.graphArea = new System.Windows.Forms.PictureBox();
            this.xPictureBox = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.zoomIn = new System.Windows.Forms.Button();
            this.ZoomOut = new System.Windows.Forms.Button();
            this.normal = new System.Windows.Forms.Button();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.hZoom = new System.Windows.Forms.Button();
            this.vZoom = new System.Windows.Forms.Button();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.dataCheckboxFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.yPictureBox = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.dataCheckboxFlowLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.hScrollBar1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.graphArea, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.xPictureBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.vScrollBar1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.yPictureBox, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(361, 228);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.hScrollBar1.LargeChange = 100;
            this.hScrollBar1.Location = new System.Drawing.Point(100, 130);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(100, 16);
            this.hScrollBar1.TabIndex = 3;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // graphArea
            // 
            this.graphArea.Location = new System.Drawing.Point(100, 50);
            this.graphArea.Margin = new System.Windows.Forms.Padding(0);
            this.graphArea.Name = "graphArea";
            this.graphArea.Size = new System.Drawing.Size(100, 50);
            this.graphArea.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.graphArea.TabIndex = 1;
            this.graphArea.TabStop = false;
            this.graphArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.graphArea_MouseMove);
            this.graphArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.graphArea_MouseUp);
            // 
            // xPictureBox
            // 
            this.xPictureBox.Location = new System.Drawing.Point(100, 0);
            this.xPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.xPictureBox.Name = "xPictureBox";
            this.xPictureBox.Size = new System.Drawing.Size(100, 50);
            this.xPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.xPictureBox.TabIndex = 2;
            this.xPictureBox.TabStop = false;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.vScrollBar1.Location = new System.Drawing.Point(200, 50);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(16, 80);
            this.vScrollBar1.TabIndex = 5;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel4);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel3);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(216, 50);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(87, 75);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.AutoSize = true;
            this.flowLayoutPanel4.Controls.Add(this.zoomIn);
            this.flowLayoutPanel4.Controls.Add(this.ZoomOut);
            this.flowLayoutPanel4.Controls.Add(this.normal);
            this.flowLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(87, 29);
            this.flowLayoutPanel4.TabIndex = 2;
            // 
            // zoomIn
            // 
            this.zoomIn.BackColor = System.Drawing.SystemColors.Control;
            this.zoomIn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.zoomIn.Image = ((System.Drawing.Image)(resources.GetObject("zoomIn.Image")));
            this.zoomIn.Location = new System.Drawing.Point(3, 3);
            this.zoomIn.Name = "zoomIn";
            this.zoomIn.Size = new System.Drawing.Size(23, 23);
            this.zoomIn.TabIndex = 3;
            this.zoomIn.UseVisualStyleBackColor = false;
            this.zoomIn.Click += new System.EventHandler(this.zoomIn_Click);
            // 
            // ZoomOut
            // 
            this.ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("ZoomOut.Image")));
            this.ZoomOut.Location = new System.Drawing.Point(32, 3);
            this.ZoomOut.Name = "ZoomOut";
            this.ZoomOut.Size = new System.Drawing.Size(23, 23);
            this.ZoomOut.TabIndex = 0;
            this.ZoomOut.UseVisualStyleBackColor = true;
            this.ZoomOut.Click += new System.EventHandler(this.ZoomOut_Click);
            // 
            // normal
            // 
            this.normal.Image = ((System.Drawing.Image)(resources.GetObject("normal.Image")));
            this.normal.Location = new System.Drawing.Point(61, 3);
            this.normal.Name = "normal";
            this.normal.Size = new System.Drawing.Size(23, 23);
            this.normal.TabIndex = 4;
            this.normal.UseVisualStyleBackColor = true;
            this.normal.Click += new System.EventHandler(this.normal_Click);
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.Controls.Add(this.hZoom);
            this.flowLayoutPanel3.Controls.Add(this.vZoom);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 29);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(58, 29);
            this.flowLayoutPanel3.TabIndex = 7;
            // 
            // hZoom
            // 
            this.hZoom.BackColor = System.Drawing.SystemColors.Control;
            this.hZoom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.hZoom.Image = ((System.Drawing.Image)(resources.GetObject("hZoom.Image")));
            this.hZoom.Location = new System.Drawing.Point(3, 3);
            this.hZoom.Name = "hZoom";
            this.hZoom.Size = new System.Drawing.Size(23, 23);
            this.hZoom.TabIndex = 5;
            this.hZoom.UseVisualStyleBackColor = false;
            this.hZoom.Click += new System.EventHandler(this.zoomIn_Click);
            // 
            // vZoom
            // 
            this.vZoom.BackColor = System.Drawing.SystemColors.Control;
            this.vZoom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vZoom.Image = ((System.Drawing.Image)(resources.GetObject("vZoom.Image")));
            this.vZoom.Location = new System.Drawing.Point(32, 3);
            this.vZoom.Name = "vZoom";
            this.vZoom.Size = new System.Drawing.Size(23, 23);
            this.vZoom.TabIndex = 6;
            this.vZoom.UseVisualStyleBackColor = false;
            this.vZoom.Click += new System.EventHandler(this.zoomIn_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.dataCheckboxFlowLayout);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 58);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(80, 17);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // dataCheckboxFlowLayout
            // 
            this.dataCheckboxFlowLayout.AutoSize = true;
            this.dataCheckboxFlowLayout.Controls.Add(this.checkBox1);
            this.dataCheckboxFlowLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.dataCheckboxFlowLayout.Location = new System.Drawing.Point(0, 0);
            this.dataCheckboxFlowLayout.Margin = new System.Windows.Forms.Padding(0);
            this.dataCheckboxFlowLayout.Name = "dataCheckboxFlowLayout";
            this.dataCheckboxFlowLayout.Size = new System.Drawing.Size(80, 17);
            this.dataCheckboxFlowLayout.TabIndex = 1;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(0, 0);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // yPictureBox
            // 
            this.yPictureBox.Location = new System.Drawing.Point(0, 50);
            this.yPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.yPictureBox.Name = "yPictureBox";
            this.yPictureBox.Size = new System.Drawing.Size(100, 50);
            this.yPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.yPictureBox.TabIndex = 0;
            this.yPictureBox.TabStop = false;
            // 
            // GraphView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(392, 373);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GraphView";
            this.Text = "GraphView";
            this.Load += new System.EventHandler(this.GraphView_Load);
            this.SizeChanged += new System.EventHandler(this.GraphView_SizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.dataCheckboxFlowLayout.ResumeLayout(false);
            this.dataCheckboxFlowLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox yPictureBox;
        private System.Windows.Forms.PictureBox graphArea;
        private System.Windows.Forms.PictureBox xPictureBox;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Button zoomIn;
        private System.Windows.Forms.Button ZoomOut;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        /// <summary>
        /// Its controls must stay in the same order as datalist, since drawing casts control i to
        /// CheckBox for series i.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel dataCheckboxFlowLayout;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.Button normal;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button hZoom;
        private System.Windows.Forms.Button vZoom;
    }
}
