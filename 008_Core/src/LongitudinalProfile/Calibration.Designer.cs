namespace Core.LongitudinalProfile
{
    partial class Calibration
    {
        private System.ComponentModel.IContainer components = null;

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.offsetLabel = new System.Windows.Forms.Label();
            this.offsetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.flipCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.offsetLabel);
            this.panel1.Controls.Add(this.offsetNumericUpDown);
            this.panel1.Controls.Add(this.flipCheckBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 30);
            // 
            // offsetLabel
            // 
            this.offsetLabel.Location = new System.Drawing.Point(4, 7);
            this.offsetLabel.Name = "offsetLabel";
            this.offsetLabel.Size = new System.Drawing.Size(100, 20);
            this.offsetLabel.Text = "Joint offset (m)";
            // 
            // offsetNumericUpDown
            // 
            this.offsetNumericUpDown.DecimalPlaces = 3;
            this.offsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.offsetNumericUpDown.Location = new System.Drawing.Point(106, 4);
            this.offsetNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.offsetNumericUpDown.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.offsetNumericUpDown.Name = "offsetNumericUpDown";
            this.offsetNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.offsetNumericUpDown.ValueChanged += new System.EventHandler(this.offsetNumericUpDown_ValueChanged);
            // 
            // flipCheckBox
            // 
            this.flipCheckBox.Location = new System.Drawing.Point(200, 4);
            this.flipCheckBox.Name = "flipCheckBox";
            this.flipCheckBox.Size = new System.Drawing.Size(80, 22);
            this.flipCheckBox.Text = "Flip";
            this.flipCheckBox.CheckedChanged += new System.EventHandler(this.flipCheckBox_CheckedChanged);
            // 
            // Calibration
            // 
            this.ClientSize = new System.Drawing.Size(360, 420);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Name = "Calibration";
            this.Text = "Profile Calibration";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label offsetLabel;
        private System.Windows.Forms.NumericUpDown offsetNumericUpDown;
        private System.Windows.Forms.CheckBox flipCheckBox;
    }
}
