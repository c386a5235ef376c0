/*
 * Shows a two-column name/value grid in a small tool window, laid out by the constructor argument.
 * "current" builds fixed labels split by a thin blank spacer row, filled by the typed ShowData
 * overload; any other text is a comma-separated list of row names, filled by the string overload.
 * Both overloads write only the value column by row position, so values must follow the row order
 * the layout created.
 */
using System;
using System.Windows.Forms;

namespace POP
{
    public partial class CurrentForm : Form
    {
        public CurrentForm(string type)
        {
            InitializeComponent();
            // form columns
            dataGridView1.Columns.Add("Name", "Name");
            dataGridView1.Columns.Add("Value", "Value");

            dataGridView1.Columns[0].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridView1.Columns[1].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;


            if (type == "current")
            {
                Text = type;
                InitCurrent();
            }
            else
            {
                // one row per comma-separated name
                string[] typeList = type.Split(new char[] { ',' });
                // For "IRI,Rut" the title becomes "IRI" and two rows, IRI and Rut, are created.
                if (typeList.Length > 0) Text = typeList[0];
                InitGeneral(typeList);
            }
            // set size
            int sumRowHeight = 0;
            foreach (DataGridViewRow row in dataGridView1.Rows)
                sumRowHeight += row.Height;

            // Outer size minus client size gives the frame thickness, which is added to the summed
            // row heights to set the form's outer height.
            int offsetWidth = Width - ClientSize.Width;
            int offsetHeight = Height - ClientSize.Height;

            Height = sumRowHeight + offsetHeight + offsetWidth;
            dataGridView1.ClearSelection();
            // separatorRow stays 0 unless the current layout set it, so the first row is selected in the
            // general case.
            dataGridView1.Rows[separatorRow].Selected = true;
            
          
        }
        #region Current
        /// <summary>
        /// Index of the blank spacer row in the current layout; selecting it keeps the highlight
        /// off the data rows.
        /// </summary>
        int separatorRow = 0;
        private void InitCurrent()
        {
            dataGridView1.Rows.Add(new object[] { "Section"});
            dataGridView1.Rows.Add(new object[] { "RouteID"});
            dataGridView1.Rows.Add(new object[] { "Begin" });
            dataGridView1.Rows.Add(new object[] { "SectionDistance" });
            separatorRow = dataGridView1.Rows.Add();
            // A third of the default height, so the spacer reads as a thin divider.
            dataGridView1.Rows[separatorRow].Height = dataGridView1.Rows[separatorRow].Height / 3;
            dataGridView1.Rows.Add(new object[] { "STA" });
            dataGridView1.Rows.Add(new object[] { "Distance" });
            dataGridView1.Rows.Add(new object[] { "Latitude"  });
            dataGridView1.Rows.Add(new object[] { "Longitude"  });
            ShowData(0,"Name",0,0,"0+000",0,0,0);
            dataGridView1.Rows[separatorRow].Selected = true;
        }
        private void InitGeneral(string[] header)
        {
            dataGridView1.Rows.Clear();
            for (int i = 0; i < header.Length; i++)
            {
                dataGridView1.Rows.Add(new object[]{header[i]});
            }

            dataGridView1.ClearSelection();
        }
        /// <summary>
        /// Rows are written by fixed position, matching only the current layout; distance is
        /// written before lat and lon even though the parameters list it last. A distance of -12.5
        /// shows as "12.500".
        /// </summary>
        public void ShowData(int index, string route, double begin, double sectiondistance, string sta, double lat, double lon, double distance)
        {
            try
            {
                int i = 0;

                dataGridView1[1, i].Value = index; i++;
                dataGridView1[1, i].Value = route; i++;
                dataGridView1[1, i].Value = begin; i++;
                dataGridView1[1, i].Value = sectiondistance; i++;
                // Skips row 4, the spacer.
                i++;
                dataGridView1[1, i].Value = sta; i++;
                dataGridView1[1, i].Value = Math.Abs(distance).ToString("0.000"); i++;
                dataGridView1[1, i].Value = lat.ToString("0.000000"); i++;
                dataGridView1[1, i].Value = lon.ToString("0.000000"); i++;

                dataGridView1.ClearSelection();
                dataGridView1.Rows[separatorRow].Selected = true;
            }
            catch { }
        }
        /// <summary>
        /// Value i goes to row i: with rows A, B and C, "1.2,3.4" sets A and B and leaves C
        /// unchanged.
        /// </summary>
        public void ShowData(string data)
        {
            try
            {
                string[] cell = data.Split(new char[] { ',' });
                for (int i = 0; i < cell.Length; i++) dataGridView1[1, i].Value = cell[i];

                dataGridView1.ClearSelection();

            }
            catch { }
        }
        #endregion

    }
}
