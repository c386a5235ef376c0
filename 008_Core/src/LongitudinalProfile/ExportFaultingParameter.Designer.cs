namespace Core.LongitudinalProfile
{
    partial class ExportFaultingParameter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.distanceLabel = new System.Windows.Forms.Label();
            this.distanceNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.flipCheckBox = new System.Windows.Forms.CheckBox();
            this.rangeLabel = new System.Windows.Forms.Label();
            this.rangeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.keywordLabel = new System.Windows.Forms.Label();
            this.keywordTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // distanceLabel
            // 
            this.distanceLabel.Location = new System.Drawing.Point(12, 14);
            this.distanceLabel.Size = new System.Drawing.Size(150, 20);
            this.distanceLabel.Text = "Laser to camera (m)";
            // 
            // distanceNumericUpDown
            // 
            this.distanceNumericUpDown.DecimalPlaces = 3;
            this.distanceNumericUpDown.Location = new System.Drawing.Point(170, 12);
            this.distanceNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.distanceNumericUpDown.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.distanceNumericUpDown.Size = new System.Drawing.Size(100, 20);
            // 
            // flipCheckBox
            // 
            this.flipCheckBox.Location = new System.Drawing.Point(12, 40);
            this.flipCheckBox.Size = new System.Drawing.Size(150, 22);
            this.flipCheckBox.Text = "Flip";
            // 
            // rangeLabel
            // 
            this.rangeLabel.Location = new System.Drawing.Point(12, 70);
            this.rangeLabel.Size = new System.Drawing.Size(150, 20);
            this.rangeLabel.Text = "Faulting range (mm)";
            // 
            // rangeNumericUpDown
            // 
            this.rangeNumericUpDown.Location = new System.Drawing.Point(170, 68);
            this.rangeNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.rangeNumericUpDown.Size = new System.Drawing.Size(100, 20);
            // 
            // keywordLabel
            // 
            this.keywordLabel.Location = new System.Drawing.Point(12, 98);
            this.keywordLabel.Size = new System.Drawing.Size(150, 20);
            this.keywordLabel.Text = "Joint keyword";
            // 
            // keywordTextBox
            // 
            this.keywordTextBox.Location = new System.Drawing.Point(170, 96);
            this.keywordTextBox.Size = new System.Drawing.Size(100, 20);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(114, 130);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(195, 130);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            // 
            // ExportFaultingParameter
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(284, 165);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.distanceLabel, this.distanceNumericUpDown, this.flipCheckBox, this.rangeLabel, this.rangeNumericUpDown,
            this.keywordLabel, this.keywordTextBox, this.okButton, this.cancelButton});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ExportFaultingParameter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label distanceLabel;
        private System.Windows.Forms.NumericUpDown distanceNumericUpDown;
        private System.Windows.Forms.CheckBox flipCheckBox;
        private System.Windows.Forms.Label rangeLabel;
        private System.Windows.Forms.NumericUpDown rangeNumericUpDown;
        private System.Windows.Forms.Label keywordLabel;
        private System.Windows.Forms.TextBox keywordTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
