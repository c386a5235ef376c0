/*
 * Shows the rating types held by Configuration in an editable grid and writes each change back at
 * once. ShowData rebuilds every row from Configuration. SaveRow turns one row into a Type and
 * stores it; it runs after a cell edit and after a colour is picked. Deleting a row removes its
 * type by name, and Import reloads the grid only when it reports success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Distress
{
    /// <summary>
    /// Edits the rating types kept in RatingType.txt through Distress.Configuration: one row per
    /// type; an edited row is saved at once, a deleted row is removed, a new row is added. Double
    /// click the colour to change it. isExport shows Export and Import.
    /// </summary>
    public partial class TypeConfigurationForm : Form
    {
        public TypeConfigurationForm(bool isExport)
        {
            this.InitializeComponent();
            this.exportButton.Visible = isExport;
            this.importButton.Visible = isExport;
            this.ShowData();
        }

        /// <summary>
        /// Rows are cleared first, so calling this again after an import leaves no duplicates.
        /// </summary>
        private void ShowData()
        {
            this.dataGridView1.Rows.Clear();
            foreach (string name in Configuration.Keys())
            {
                Type type = Configuration.Get(name);
                // The colour column gets empty text; the colour is shown only as the cell's back
                // colour, which SaveRow reads back.
                int row = this.dataGridView1.Rows.Add(type.Name, type.Unit, type.ExportUnit, "", type.ShortKey.ToString(), type.IsVisible);
                this.dataGridView1[3, row].Style.BackColor = type.Color;
            }
        }

        private void SaveRow(int row)
        {
            DataGridViewRow r = this.dataGridView1.Rows[row];
            string name = Convert.ToString(r.Cells[0].Value);
            // A row without a name, such as a new row still being filled, is not stored;
            // Convert.ToString gives "" for a null cell, so this also covers empty cells.
            if (name == "") return;
            string key = Convert.ToString(r.Cells[4].Value);
            // A new row has no back colour yet, so it gets one from NewColor, and that colour is
            // kept in the cell so later saves reuse it.
            Color color = r.Cells[3].Style.BackColor.IsEmpty ? Drawing.Colors.NewColor((object)null) : r.Cells[3].Style.BackColor;
            r.Cells[3].Style.BackColor = color;
            // An empty key falls back to the name's first letter, upper-cased: "crack" gives "C".
            // The name is known to be non-empty here, so Substring(0, 1) has a character to take.
            Configuration.Set(new Type(name, Convert.ToString(r.Cells[1].Value), Convert.ToString(r.Cells[2].Value), color,
                key == "" ? name.ToUpper().Substring(0, 1) : key, Convert.ToBoolean(r.Cells[5].Value)));
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.SaveRow(e.RowIndex);
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the colour column opens the dialog; a row index below zero is the header row.
            if (e.ColumnIndex != 3 || e.RowIndex < 0) return;
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = this.dataGridView1[3, e.RowIndex].Style.BackColor;
                if (dialog.ShowDialog() != DialogResult.OK) return;
                this.dataGridView1[3, e.RowIndex].Style.BackColor = dialog.Color;
                this.SaveRow(e.RowIndex);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // The row's name is the key to remove; a row with no name gives "".
            Configuration.Delete(Convert.ToString(e.Row.Cells[0].Value));
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            Configuration.Export();
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            if (Configuration.Import())
                this.ShowData();
        }
    }
}
