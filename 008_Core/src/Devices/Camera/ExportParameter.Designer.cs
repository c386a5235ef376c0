namespace Core.Devices.Camera
{
    partial class ExportParameter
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
            this.distanceLabel = new System.Windows.Forms.Label();
            this.distanceNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.widthLabel = new System.Windows.Forms.Label();
            this.widthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.heightLabel = new System.Windows.Forms.Label();
            this.heightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.flipVerticalCheckBox = new System.Windows.Forms.CheckBox();
            this.flipHorizontalCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(276, 150);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // distanceLabel
            // 
            this.distanceLabel.Location = new System.Drawing.Point(12, 172);
            this.distanceLabel.Name = "distanceLabel";
            this.distanceLabel.Size = new System.Drawing.Size(90, 20);
            this.distanceLabel.Text = "Distance (km)";
            // 
            // distanceNumericUpDown
            // 
            this.distanceNumericUpDown.DecimalPlaces = 2;
            this.distanceNumericUpDown.Location = new System.Drawing.Point(108, 170);
            this.distanceNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.distanceNumericUpDown.Name = "distanceNumericUpDown";
            this.distanceNumericUpDown.Size = new System.Drawing.Size(90, 20);
            // 
            // widthLabel
            // 
            this.widthLabel.Location = new System.Drawing.Point(12, 198);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(90, 20);
            this.widthLabel.Text = "Width (px)";
            // 
            // widthNumericUpDown
            // 
            this.widthNumericUpDown.DecimalPlaces = 0;
            this.widthNumericUpDown.Location = new System.Drawing.Point(108, 196);
            this.widthNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.widthNumericUpDown.Name = "widthNumericUpDown";
            this.widthNumericUpDown.Size = new System.Drawing.Size(90, 20);
            // 
            // heightLabel
            // 
            this.heightLabel.Location = new System.Drawing.Point(12, 224);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(90, 20);
            this.heightLabel.Text = "Height (px)";
            // 
            // heightNumericUpDown
            // 
            this.heightNumericUpDown.DecimalPlaces = 0;
            this.heightNumericUpDown.Location = new System.Drawing.Point(108, 222);
            this.heightNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.heightNumericUpDown.Name = "heightNumericUpDown";
            this.heightNumericUpDown.Size = new System.Drawing.Size(90, 20);
            // 
            // flipVerticalCheckBox
            // 
            this.flipVerticalCheckBox.Location = new System.Drawing.Point(12, 248);
            this.flipVerticalCheckBox.Name = "flipVerticalCheckBox";
            this.flipVerticalCheckBox.Size = new System.Drawing.Size(130, 24);
            this.flipVerticalCheckBox.Text = "Flip vertical";
            // 
            // flipHorizontalCheckBox
            // 
            this.flipHorizontalCheckBox.Location = new System.Drawing.Point(148, 248);
            this.flipHorizontalCheckBox.Name = "flipHorizontalCheckBox";
            this.flipHorizontalCheckBox.Size = new System.Drawing.Size(140, 24);
            this.flipHorizontalCheckBox.Text = "Flip horizontal";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(132, 278);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(213, 278);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            // 
            // ExportParameter
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(300, 310);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pictureBox1, this.distanceLabel, this.distanceNumericUpDown, this.widthLabel, this.widthNumericUpDown, this.heightLabel, this.heightNumericUpDown,
            this.flipVerticalCheckBox, this.flipHorizontalCheckBox, this.okButton, this.cancelButton});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ExportParameter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Images";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label distanceLabel;
        private System.Windows.Forms.NumericUpDown distanceNumericUpDown;
        private System.Windows.Forms.Label widthLabel;
        private System.Windows.Forms.NumericUpDown widthNumericUpDown;
        private System.Windows.Forms.Label heightLabel;
        private System.Windows.Forms.NumericUpDown heightNumericUpDown;
        private System.Windows.Forms.CheckBox flipVerticalCheckBox;
        private System.Windows.Forms.CheckBox flipHorizontalCheckBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
