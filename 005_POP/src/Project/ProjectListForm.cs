using System;
using System.Windows.Forms;

namespace POP.Project
{
    /// <summary>
    /// The project history: each project with its last access. Selecting one shows its details,
    /// Open opens it in Main and Remove takes it off the list.
    /// </summary>
    public class ProjectListForm : Form
    {
        private Track track;
        private ListView listView1;
        private TextBox textBox1;
        private Button openButton;
        private Button removeButton;

        public ProjectListForm(Track track)
        {
            InitializeComponent();
            this.track = track;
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

        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.openButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.listView1.Columns.Add("Project", 360);
            this.listView1.Columns.Add("Last Access", 120);
            this.listView1.FullRowSelect = true;
            this.listView1.MultiSelect = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SetBounds(0, 0, 500, 160);
            this.listView1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.textBox1.Multiline = true;
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = ScrollBars.Vertical;
            this.textBox1.SetBounds(0, 164, 500, 120);
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.openButton.SetBounds(340, 290, 75, 23);
            this.openButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.openButton.Text = "Open";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            this.removeButton.SetBounds(421, 290, 75, 23);
            this.removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            this.ClientSize = new System.Drawing.Size(500, 320);
            this.Controls.AddRange(new Control[] { this.listView1, this.textBox1, this.openButton, this.removeButton });
            this.Name = "ProjectListForm";
            this.Text = "Projects";
            this.ResumeLayout(false);
        }
    }
}
