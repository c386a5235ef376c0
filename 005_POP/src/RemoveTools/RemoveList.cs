using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace POP.RemoveTools
{
    /// <summary>
    /// Lists the plugin DLLs that were found and deletes the chosen one from the folder. With none
    /// it says so and disposes itself.
    /// </summary>
    public class RemoveList : Form
    {
        private ListBox listBox1;
        private Button removeButton;

        public RemoveList()
        {
            InitializeComponent();
            listBox1.Items.AddRange(Plugins.Plugin.AvailablePlugins.Select(plugin => plugin.AssemblyPath).Distinct().ToArray());
            if (listBox1.Items.Count == 0)
            {
                MessageBox.Show("No Plugin Found.");
                Dispose();
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem == null) return;
            string file = listBox1.SelectedItem.ToString();
            if (MessageBox.Show("Remove " + Path.GetFileName(file) + "?", "Remove Tools", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            File.Delete(file);
            Plugins.Plugin.AvailablePlugins.RemoveAll(plugin => plugin.AssemblyPath == file);
            listBox1.Items.Remove(file);
        }

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.removeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.Name = "listBox1";
            this.removeButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.removeButton.Name = "removeButton";
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            this.ClientSize = new System.Drawing.Size(360, 200);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.removeButton);
            this.Name = "RemoveList";
            this.Text = "Remove Tools";
            this.ResumeLayout(false);
        }
    }
}
