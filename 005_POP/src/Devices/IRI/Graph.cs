/*
 * DrawGraph reads every synchronized record into parallel distance and IRI lists and renders a
 * background bitmap, with the plot area returned by reference. UpdateGraph draws a cursor line and
 * label for a given distance on copies of both bitmaps. The click handler maps an x position back
 * to a record index, the inverse of the cursor mapping. The context menu opens two child windows,
 * each created once and reused until disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace POP.Devices.IRI
{
    /// <summary>
    /// Plots each synchronized record's IRI value against its distance. A left click moves the
    /// main window to the distance under the cursor.
    /// </summary>
    public class Graph : Form
    {
        Synchronize.Database2 syncDB = null;
        Core.Devices.IRI.Database iriDB = null;
        Core.Devices.Odometer.Database odoDB = null;
        Core.Project.Info projectInfo = null;
        Core.Route.Database routeDB = null;

        /// <summary>
        /// Parallel lists: entry i of distance and entry i of bump come from the same synchronized
        /// record, in database order.
        /// </summary>
        ArrayList distance = new ArrayList();
        ArrayList bump = new ArrayList();
        LookupTable lookuptable = null;
        /// <summary>
        /// graphArea is the plot region and graphBackground the whole image; UpdateGraph and the
        /// click handler both treat the area as sitting at the top right of the background.
        /// </summary>
        System.Drawing.Bitmap graphArea = new Bitmap(10, 10);
        System.Drawing.Bitmap graphBackground = new Bitmap(10, 10);
        ExportCalibration export = null;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem lookupTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;

        public Graph(Synchronize.Database2 sync, Core.Devices.IRI.Database iriDB, Core.Devices.Odometer.Database odoDB,
            Core.Project.Info projectInfo, Core.Route.Database refDB)
        {
            InitializeComponent();
            syncDB = sync;
            this.iriDB = iriDB;
            this.odoDB = odoDB;
            this.projectInfo = projectInfo;
            this.routeDB = refDB;
        }

        private void DrawGraph()
        {
            // Both lists are rebuilt from scratch so a resize does not append duplicates; the plot
            // then follows the picture box's current size.
            distance = new ArrayList();
            bump = new ArrayList();
            for (int index = 0; index < syncDB.Count; index++)
            {
                Synchronize.Element2 syncData = (Synchronize.Element2)syncDB.Get(index);
                distance.Add(syncData.Distance);
                // Records without an IRI column plot as 0, since GetValue returns 0 for a missing
                // column.
                double distressvalue = syncData.GetValue(Core.Configuration.UniqueName(Core.Enum.DatabaseType.IRI, null));
                bump.Add(distressvalue);
            }
            graphBackground = Drawing.Graph.ScatterPlotWithBar(ref graphArea, distance, bump, pictureBox1.Width, pictureBox1.Height);
            Callback.Picturebox.Image(pictureBox1, graphBackground);
        }

        private void UpdateGraph(double distance)
        {
            // Works on clones so the stored bitmaps stay unmarked, and each call shows only the
            // latest cursor line.
            Bitmap graphArea = (Bitmap)this.graphArea.Clone();
            Bitmap graphBackground = (Bitmap)this.graphBackground.Clone();

            // Picks the record whose interval [d1, d2) holds the distance, or the last record when
            // none does. Example: distances 0.0, 0.1, 0.2, 0.3 with distance 0.15 give index 1;
            // distance 0.5 or -1 gives index 3.
            int index = this.distance.Count - 1;
            for (int i = 0; i < this.distance.Count - 1; i++)
            {
                double d1 = Convert.ToDouble(this.distance[i]);
                double d2 = Convert.ToDouble(this.distance[i + 1]);

                if (d1 <= distance && distance < d2)
                {
                    index = i;
                    break;
                }
            }

            // The x position follows the record index, not the distance value: with 4 records and
            // a 400 px wide area, index 1 is drawn at x = 100.
            Drawing.Lines.DrawVertical(graphArea, (int)((double)index / ((double)this.distance.Count) * ((double)graphArea.Width)),
                new System.Drawing.Pen(System.Drawing.Color.Purple, 1));
            Drawing.String.DrawRightTop(graphArea, "Distance: " + Convert.ToDouble(this.distance[index]).ToString("0.00") + "km. , IRI: " + Convert.ToDouble(bump[index]).ToString("0.00"));
            Drawing.Images.Draw(graphBackground, graphArea, new Point(graphBackground.Width - graphArea.Width, 0));
            Callback.Picturebox.Image(pictureBox1, graphBackground);
        }

        private void Graph_Load(object sender, EventArgs e)
        {
            DrawGraph();
        }

        private void Graph_SizeChanged(object sender, EventArgs e)
        {
            // Mono scales the form to its font inside InitializeComponent, before the data is set.
            if (syncDB == null) return;
            DrawGraph();
        }

        public void ShowCurrent(double distance)
        {
            UpdateGraph(distance);
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                contextMenuStrip1.Show(((PictureBox)sender).PointToScreen(e.Location));
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Same rectangle UpdateGraph pastes the plot area into, so clicks outside the plot
                // do nothing.
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(
                       graphBackground.Width - graphArea.Width, 0, graphArea.Width, graphArea.Height);
                if (Drawing.Rectangles.IsInside(rect, e.Location))
                {
                    if (rect.Width != 0)
                    {
                        // Inverse of the cursor mapping: with 200 records and a 400 px wide area,
                        // a click 100 px into the area gives index 50. The range check drops any
                        // index outside the list.
                        int index = (int)(((double)distance.Count) * ((double)(e.X - rect.X)) / rect.Width);
                        if (0 <= index && index < distance.Count)
                            ((Main)MdiParent).Goto(Convert.ToDouble(distance[index]));
                    }
                }
            }
        }
        /// <summary>
        /// A new window is made only when none exists or the last one was disposed. Unlike the
        /// export window below, it is not made an MDI child.
        /// </summary>
        private void lookupTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lookuptable == null || lookuptable.IsDisposed)
            {
                lookuptable = new LookupTable(iriDB);
            }
            lookuptable.Show();
            lookuptable.Activate();
        }
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (export == null || export.IsDisposed)
            {
                export = new ExportCalibration(odoDB, iriDB, projectInfo, routeDB);
                export.MdiParent = MdiParent;
            }
            export.Show();
            export.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lookupTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(292, 276);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lookupTableToolStripMenuItem,
            this.exportToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 70);
            // 
            // lookupTableToolStripMenuItem
            // 
            this.lookupTableToolStripMenuItem.Name = "lookupTableToolStripMenuItem";
            this.lookupTableToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.lookupTableToolStripMenuItem.Text = "Lookup Table ";
            this.lookupTableToolStripMenuItem.Click += new System.EventHandler(this.lookupTableToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.exportToolStripMenuItem.Text = "Calibration Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // Graph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 276);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "Graph";
            this.Text = "IRI Graph";
            this.Load += new System.EventHandler(this.Graph_Load);
            this.SizeChanged += new System.EventHandler(this.Graph_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
