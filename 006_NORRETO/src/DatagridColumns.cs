using System.Windows.Forms;

namespace NORRETO
{
    /// <summary>
    /// The column chooser: one check box per column of the grid, checked when the column is
    /// visible; checking or unchecking shows or hides that column at once.
    /// </summary>
    public partial class DatagridColumns : Form
    {
        private DataGridView view;

        public DatagridColumns(DataGridView view)
        {
            this.InitializeComponent();
            this.view = view;
            foreach (DataGridViewColumn column in view.Columns)
                this.checkedListBox1.Items.Add(column.HeaderText, column.Visible);
        }

        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            view.Columns[e.Index].Visible = e.NewValue == CheckState.Checked;
        }
    }
}
