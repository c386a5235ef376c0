using System;
using System.Windows.Forms;

namespace POP.Devices.IRI
{
    /// <summary>
    /// Edits the IRI database's speed table: one row per speed range with the slope and offset
    /// that turn the bump rate into IRI. Each edit is saved to the database's file.
    /// </summary>
    public partial class LookupTable : Form
    {
        private Core.Devices.IRI.Database iriDB;

        public LookupTable(Core.Devices.IRI.Database iriDB)
        {
            InitializeComponent();
            this.iriDB = iriDB;
            foreach (Core.Devices.IRI.TableElement row in iriDB.LookupTable.Rows)
                dataGridView1.Rows.Add(row.MinSpeed, row.MaxSpeed, row.Slope, row.Offset);
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Core.Devices.IRI.LookupTable table = new Core.Devices.IRI.LookupTable("");
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.IsNewRow) continue;
                double[] values = new double[4];
                for (int i = 0; i < 4; i++)
                    double.TryParse(Convert.ToString(row.Cells[i].Value), out values[i]);
                table.Rows.Add(new Core.Devices.IRI.TableElement(values[0], values[1], values[2], values[3]));
            }
            iriDB.LookupTable = table;
            iriDB.IsReadOnly = false;
            iriDB.Save();
        }
    }
}
