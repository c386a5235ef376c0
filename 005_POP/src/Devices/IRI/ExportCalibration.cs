/*
 * The form shows the target CSV path from the project info, and its Export button writes the file,
 * then reports where it went. Export walks the route sections in order. Each section runs from its
 * own key to the next section's key, and the last one runs to the odometer's last element. The
 * odometer database gives the distances and average speed, and the IRI database gives the bump
 * rate.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace POP.Devices.IRI
{
    /// <summary>
    /// Writes the IRI calibration file (Info.ExportIRICalibrationCSV): for each route section its
    /// distances, average speed and raw bump rate, the figures a lookup table is fitted to.
    /// </summary>
    public partial class ExportCalibration : Form
    {
        private Core.Devices.Odometer.Database odoDB;
        private Core.Devices.IRI.Database iriDB;
        private Core.Project.Info projectInfo;
        private Core.Route.Database routeDB;

        public ExportCalibration(Core.Devices.Odometer.Database odoDB, Core.Devices.IRI.Database iriDB, Core.Project.Info projectInfo, Core.Route.Database routeDB)
        {
            InitializeComponent();
            this.odoDB = odoDB;
            this.iriDB = iriDB;
            this.projectInfo = projectInfo;
            this.routeDB = routeDB;
            label1.Text = projectInfo.ExportIRICalibrationCSV;
        }

        public void Export()
        {
            using (StreamWriter writer = new StreamWriter(projectInfo.ExportIRICalibrationCSV))
            {
                writer.WriteLine("Link_ID,Name,Begin (km),End (km),Length (km),Speed (km/h),Bump Rate (m/km)");
                for (int i = 0; i < routeDB.Count; i++)
                {
                    Core.Route.Element section = (Core.Route.Element)routeDB.Get(i);
                    // With three sections, section 0 ends at section 1's key, and section 2 ends
                    // at the odometer's last key.
                    long end = i + 1 < routeDB.Count ? routeDB.Get(i + 1).Key : odoDB.GetLastElement().Key;
                    double begin = odoDB.GetDistance(section.Key);
                    double length = odoDB.GetDistance(end) - begin;
                    double speed = odoDB.GetSpeedAvg(section.Key, end);
                    // A section of zero length writes 0 as its bump rate and never asks the IRI
                    // database.
                    writer.WriteLine(section.ID + "," + section.Name + "," + begin.ToString("0.000") + "," + (begin + length).ToString("0.000") + "," +
                        length.ToString("0.000") + "," + speed.ToString("0.00") + "," + (length > 0 ? iriDB.GetBumpRate(section.Key, end, length) : 0).ToString("0.000"));
                }
            }
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            Export();
            // The label changes only after Export returns without throwing.
            label1.Text = "Saved to " + projectInfo.ExportIRICalibrationCSV;
        }
    }
}
