/*
 * Grid editor for a route database. ShowData copies each element into a row. Each finished cell
 * edit normalises the cell, fills empty cells with defaults, writes the row back to the database
 * and saves it at once. A row whose index is within the database count updates that element, and a
 * row beyond it appends a new one, so grid order must match database order. When IsSurvey is set,
 * edits and leaving the form are also reported to the MDI parent.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Core.Route {
    public partial class ManagementForm : Form {
        private Database database;
        private bool isSurvey = false;
        /// <summary>
        /// Write-only and false by default, so the host is told nothing unless a caller sets this.
        /// </summary>
        public bool IsSurvey { set { isSurvey = value; } }
        public ManagementForm(bool readOnly, Database database)
            : base() {
            this.InitializeComponent();

            this.dataGridView1.ReadOnly = readOnly;
            this.database = database;

            ShowData();
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            DataGridView d = (DataGridView)sender;
            int column = e.ColumnIndex;
            int row = e.RowIndex;

            // Columns 3 and 4 hold begin and end as "km+metres" text. For example, "1+25" parses
            // as 1.25 and is written back as "1+250", and "1.5" becomes "1+500". Text that does
            // not parse becomes "0+000".
            if (column == 3 || column == 4)
                try {
                    d[column, row].Value = Convert.ToDouble(d[column, row].Value.ToString().Replace('+', '.')).ToString("0.000").Replace('.', '+');
                }
                catch { d[column, row].Value = "0+000"; }
            // Lane must be a whole number: "2" is stored as 2, while "2.5" or "x" fails to convert
            // and becomes "1".
            if (column == 2)
                try {
                    d[column, row].Value = Convert.ToInt32(d[column, row].Value);
                }
                catch { d[column, row].Value = "1"; }

            // Cells are tested by column name but filled by Element.Column index, so those enum
            // values must match the grid's column order. A new row gets lane 1, begin 0+000, end
            // 1+000 and status Waiting.
            if (d["routeID", row].Value == null) d[(int)(Element.Column.ID), row].Value = "";
            if (d["routeName", row].Value == null) d[(int)(Element.Column.NAME), row].Value = "";
            if (d["lane", row].Value == null) d[(int)(Element.Column.LANE), row].Value = "1";
            if (d["begin", row].Value == null) d[(int)(Element.Column.BEGIN), row].Value = "0+000";
            if (d["end", row].Value == null) d[(int)(Element.Column.END), row].Value = "1+000";
            if (d["status", row].Value == null) d[(int)(Element.Column.STATUS), row].Value = "Waiting";
            if (d["remarks", row].Value == null) d[(int)(Element.Column.REMARKS), row].Value = "";

            string id = d["routeID", row].Value.ToString();
            string routeName = d["routeName", row].Value.ToString();
            string lane = d["lane", row].Value.ToString();
            // The "+" form is turned back into a number, e.g. "0+000" becomes 0.0 and "1+000"
            // becomes 1.0.
            double begin = Convert.ToDouble(d["begin", row].Value.ToString().Replace('+', '.'));
            double end = Convert.ToDouble(d["end", row].Value.ToString().Replace('+', '.'));
            string status = d["status", row].Value.ToString();
            string remarks = d["remarks", row].Value.ToString();

            Element x;
            // Rows below database.Count edit the stored element in place; the grid's new row at
            // the end adds an element.
            if (row < database.Count) {
                x = (Element)database.Get(row);
                x.EditElement(id, routeName, lane, begin, end, status, remarks);
                database.Set(row, x);
            }
            else database.Add(new Element(id, routeName, lane, begin, end, status, remarks));

            // The whole database is saved after every single cell edit, not only when the form
            // closes.
            database.Save();

            // The host receives a newly built Element with the same values, not the instance
            // stored in the database.
            if (isSurvey) ((InterfaceSurveyMain)MdiParent).RouteManagement(row, new Element(id, routeName, lane, begin, end, status, remarks));
        }
        
        public void ShowData() {
            // Rows are cleared first, so calling this again reloads the grid rather than appending
            // duplicates.
            this.dataGridView1.Rows.Clear();

            int i = 0;
            for (int j = 0; j < this.database.Count; j++) {
                i = this.dataGridView1.Rows.Add();

                Element x = (Element)this.database.Get(j);
                this.dataGridView1["routeID", i].Value = x.ID;
                this.dataGridView1["routeName", i].Value = x.Name;
                this.dataGridView1["lane", i].Value = x.LaneString;
                this.dataGridView1["begin", i].Value = x.BeginString;
                this.dataGridView1["end", i].Value = x.EndString;
                this.dataGridView1["status", i].Value = x.StatusString;
                this.dataGridView1["remarks", i].Value = x.Remarks;
            }
            // After the loop i holds the index of the last row added, so the last route becomes
            // current. This is skipped when the database is empty.
            if (this.database.Count > 0) this.dataGridView1.CurrentCell = this.dataGridView1[0, i];
        }

        private void ManagementForm_Leave(object sender, EventArgs e) {
            // Leaving the form is reported to the survey host only when IsSurvey is set.
            if (isSurvey) ((InterfaceSurveyMain)MdiParent).RouteManagementAddHistory();
        }

        private void ManagementForm_FormClosed(object sender, FormClosedEventArgs e) {
        }
    }
}
