using System;
using System.Windows.Forms;

namespace Core.Event
{
    /// <summary>
    /// The event list: one row per event with its time, text, distance, STA and route. Clicking a
    /// row hands its index to the MDI parent (InterfacePopMain.EventClick).
    /// </summary>
    public partial class Event : Form
    {
        public Event()
        {
            this.InitializeComponent();
        }

        public void ShowData(Database eventdb, Core.Devices.Odometer.Database ododb, Core.Route.Database routedb)
        {
            this.dataGridView1.Rows.Clear();
            for (int i = 0; i < eventdb.Count; i++)
            {
                Element element = (Element)eventdb.Get(i);
                Core.Route.Element route = routedb.GetUpperBound(element.Key) as Core.Route.Element;
                this.dataGridView1.Rows.Add(
                    new DateTime(element.Key).ToString("yyyy-MM-dd HH:mm:ss"),
                    element.EventMessage,
                    ododb.GetDistance(element.Key).ToString("0.000"),
                    routedb.GetSTAString(ododb, element.Key),
                    route == null ? "" : route.ID + " " + route.Name);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && this.MdiParent is InterfacePopMain)
                ((InterfacePopMain)this.MdiParent).EventClick(this, e.RowIndex);
        }
    }
}
