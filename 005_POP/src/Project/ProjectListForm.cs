using System;
using System.Windows.Forms;

namespace POP.Project
{
    /// <summary>
    /// The project history: each project with its last access. Selecting one shows its details,
    /// Open opens it in Main and Remove takes it off the list.
    /// </summary>
    public partial class ProjectListForm : Form
    {
        public ProjectListForm(Track track)
        {
            InitializeComponent();
            ShowList();
        }

        private void ShowList()
        {
            listView1.Items.Clear();
            foreach (string filename in History.Projects.List)
                listView1.Items.Add(new ListViewItem(new string[] { filename, History.Projects.LastAccess(filename) }));
        }

        private string Selected
        {
            get { return listView1.SelectedItems.Count == 0 ? null : listView1.SelectedItems[0].Text; }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Selected == null) return;
            Track details = History.Projects.Track(Selected, null);
            textBox1.Text = details == null ? "" : details.ProjectInfo.Text("\t");
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            if (Selected != null && MdiParent is Main) ((Main)MdiParent).Open(Selected);
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (Selected != null && History.Projects.Remove(Selected)) ShowList();
        }
    }
}
