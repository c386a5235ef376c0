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
    public partial class RemoveList : Form
    {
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
    }
}
