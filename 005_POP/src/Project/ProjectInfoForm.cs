/*
 * Shows a project's information as read-only text in one multiline box, filled once when the form
 * loads.
 */
using System;
using System.Windows.Forms;

namespace POP.Project
{
    public class ProjectInfoForm : Form
    {
        /// <summary>
        /// Read only in ShowData, which runs on Load, so the track's ProjectInfo must be ready
        /// before the form is shown.
        /// </summary>
        Track track = null;

        private System.Windows.Forms.TextBox textBox1;
        private System.ComponentModel.IContainer components = null;

        public ProjectInfoForm(Track track)
        {
            InitializeComponent();
            this.track = track;
        }

        private void ProjectInfoForm_Load(object sender, EventArgs e)
        {
            ShowData();
        }

        void ShowData()
        {
            // Clears the box first, then appends the project info text and the road curve export
            // time.
            Callback.Textbox.Text(textBox1, "");
            Callback.Textbox.AppendText(textBox1, track.ProjectInfo.Text("\t"));
            Callback.Textbox.AppendText(textBox1, "");
            Callback.Textbox.AppendText(textBox1, "");
            Callback.Textbox.AppendText(textBox1, "");
            Callback.Textbox.AppendText(textBox1, "Export Road Curve:\t"+track.ProjectInfo.ExportCurveTime());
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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(314, 319);
            this.textBox1.TabIndex = 0;
            // 
            // ProjectInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 319);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProjectInfoForm";
            this.Text = "ProjectInfoForm";
            this.Load += new System.EventHandler(this.ProjectInfoForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
