using System;
using System.Windows.Forms;

namespace POP
{
    /// <summary>
    /// The text window of the start: (false, false) is the splash that Main closes after loading,
    /// (true, true) the About box that the user closes. AppendText may come from a worker.
    /// </summary>
    public partial class WelcomeForm : Form
    {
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
    }
}
