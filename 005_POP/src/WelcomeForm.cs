using System;
using System.Windows.Forms;

namespace POP
{
    /// <summary>
    /// The text window of the start: (false, false) is the splash that Main closes after loading,
    /// (true, true) the About box that the user closes. AppendText may come from a worker.
    /// </summary>
    public class WelcomeForm : Form
    {
        private TextBox textBox1;

        public WelcomeForm(bool isAbout, bool canClose)
        {
            InitializeComponent();
            ControlBox = canClose;
            FormBorderStyle = isAbout ? FormBorderStyle.FixedToolWindow : FormBorderStyle.None;
            Text = isAbout ? "About" : "Welcome";
        }

        public void AppendText(string text)
        {
            Callback.Textbox.AppendText(textBox1, text);
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.ClientSize = new System.Drawing.Size(400, 220);
            this.Controls.Add(this.textBox1);
            this.Name = "WelcomeForm";
            this.ResumeLayout(false);
        }
    }
}
