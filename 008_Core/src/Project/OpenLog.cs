using System.Collections;
using System.Windows.Forms;

namespace Core.Project
{
    /// <summary>
    /// The open-progress log. Its lines live in a list that outlives the window, so a later window
    /// shows them again.
    /// </summary>
    public partial class OpenLog : Form
    {
        private ArrayList lines;

        public OpenLog(ArrayList previousLines, out ArrayList lines)
        {
            this.InitializeComponent();
            this.lines = previousLines == null ? new ArrayList() : previousLines;
            lines = this.lines;
            foreach (string line in this.lines)
                this.textBox1.AppendText(line + "\r\n");
        }

        /// <summary>
        /// Called from the worker that opens a project: the text box is reached through the UI
        /// thread.
        /// </summary>
        public void AddText(string text)
        {
            lock (lines) lines.Add(text);
            if (!this.IsDisposed)
                Callback.Textbox.AppendText(this.textBox1, text);
        }
    }
}
