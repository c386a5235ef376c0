namespace Core.Project
{
    partial class OpenLog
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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.MaxLength = 1000000;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.TabIndex = 0;
            this.textBox1.WordWrap = false;
            // 
            // OpenLog
            // 
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.Controls.Add(this.textBox1);
            this.Name = "OpenLog";
            this.Text = "Open Log";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox textBox1;
    }
}
