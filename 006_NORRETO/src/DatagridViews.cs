/*
 * Measures DataGridView cells in pixels, clears row selection and opens a column dialog.
 * CellLocation starts past any visible headers and adds the sizes of the displayed columns and
 * rows before the cell. ScreenCellLocation turns that into screen coordinates, and Size adds up
 * every visible column and row.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NORRETO
{
    public class DatagridViews
    {
        public static Point CellLocation(DataGridView view, int column, int row)
        {
            Point location = new Point(view.RowHeadersVisible ? view.RowHeadersWidth : 0,
                view.ColumnHeadersVisible ? view.ColumnHeadersHeight : 0);
            // Off-screen columns add nothing, and an index past ColumnCount stops at the last
            // column. Example: row headers 40 wide and displayed columns 100 and 80 give X = 220
            // for column 2.
            for (int c = 0; c < column && c < view.ColumnCount; c++)
                if (view.Columns[c].Displayed) location.X += view.Columns[c].Width;
            for (int c = 0; c < row && c < view.RowCount; c++)
                if (view.Rows[c].Displayed) location.Y += view.Rows[c].Height;
            return location;
        }

        public static Point ScreenCellLocation(DataGridView view, int column, int row)
        {
            return view.PointToScreen(CellLocation(view, column, row));
        }

        public static Size Size(DataGridView view)
        {
            Size size = new Size(view.RowHeadersVisible ? view.RowHeadersWidth : 0,
                view.ColumnHeadersVisible ? view.ColumnHeadersHeight : 0);
            for (int c = 0; c < view.ColumnCount; c++)
                if (view.Columns[c].Visible) size.Width += view.Columns[c].Width;
            for (int c = 0; c < view.RowCount; c++)
                if (view.Rows[c].Visible) size.Height += view.Rows[c].Height;
            return size;
        }

        public static void ClearAllSelection(DataGridView view)
        {
            for (int c = 0; c < view.RowCount; c++) view.Rows[c].Selected = false;
        }

        public static void ShowColumn(DataGridView view, Form parent, Point location)
        {
            using (DatagridColumns columnForm = new DatagridColumns(view))
            {
                // The start position must be Manual before ShowDialog, or the form places itself
                // and ignores Location.
                columnForm.StartPosition = FormStartPosition.Manual;
                columnForm.Location = location;
                columnForm.ShowDialog();
            }
        }
    }
}
