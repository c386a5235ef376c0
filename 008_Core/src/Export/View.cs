/*
 * Shows the export parameters of one database, collects a file name and the context columns, then
 * writes a CSV on a BackgroundWorker. The constructor fetches the parameters and ticks every
 * column. exportButton_Click packs the choices into one argument array, DoWork builds the
 * processed list and writes the file, and RunWorkerCompleted reports the outcome. The Export
 * button is disabled from the start of a run until it completes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Core.Data;

namespace Core.Export
{
    /// <summary>
    /// The Export tab's window: shows the database's export parameters, takes the file and the
    /// context columns, then writes the export in a background worker.
    /// </summary>
    public partial class View : Form
    {
        private Core.Devices.GPS.Database gpsdb;
        private Core.Devices.Odometer.Database ododb;
        private Core.Route.Database routedb;
        private Project.Info project;
        private string exporter;
        private AbDatabase database;
        /// <summary>
        /// Passed in by the caller and handed unchanged to ProcessedExportList; parameters comes
        /// from the database itself.
        /// </summary>
        private object[] trackParameters;
        private object[] parameters;

        public View(Core.Devices.GPS.Database gpsdb, Core.Devices.Odometer.Database ododb, Core.Route.Database routedb, Project.Info project, string exporter, AbDatabase database, object[] trackParameters)
        {
            this.InitializeComponent();
            this.gpsdb = gpsdb;
            this.ododb = ododb;
            this.routedb = routedb;
            this.project = project;
            this.exporter = exporter;
            this.database = database;
            this.trackParameters = trackParameters;

            string text;
            this.parameters = database.ExportParameter(out text);
            this.parameterTextBox.Text = text;
            // Every context column starts ticked, so an export with no changes includes all of
            // them.
            for (int i = 0; i < this.columnsCheckedListBox.Items.Count; i++)
                this.columnsCheckedListBox.SetItemChecked(i, true);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSV (*.csv)|*.csv";
                dialog.FileName = project.Fullname + " " + database.ExportName + ".csv";
                if (dialog.ShowDialog() == DialogResult.OK)
                    this.filenameTextBox.Text = dialog.FileName;
            }
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            // With no file chosen, the save dialog opens first; cancelling it leaves the name
            // empty and the export stops.
            if (this.filenameTextBox.Text == "")
                this.browseButton_Click(sender, e);
            if (this.filenameTextBox.Text == "" || this.backgroundWorker1.IsBusy)
                return;

            // The columns go in the order WriteFiles.WriteBody writes them.
            ArrayList headers = new ArrayList();
            foreach (object item in this.columnsCheckedListBox.CheckedItems)
                headers.Add(item.ToString());
            this.exportButton.Enabled = false;
            // The array order (file, headers, all sections, survey details) must match the indexes
            // DoWork reads.
            this.backgroundWorker1.RunWorkerAsync(new object[] {
                this.filenameTextBox.Text, (string[])headers.ToArray(typeof(string)),
                this.allSectionsCheckBox.Checked, this.surveyDetailsCheckBox.Checked });
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] a = (object[])e.Argument;
            string filename = (string)a[0];
            BackgroundWorker worker = (BackgroundWorker)sender;
            // This runs outside the try, so a failure here reaches RunWorkerCompleted as e.Error.
            ArrayList list = this.database.ProcessedExportList(worker, this.trackParameters, this.parameters, filename, 0);
            try
            {
                WriteFiles.SaveaFile(filename, this.statusLabel, worker, this.exporter, (string[])a[1],
                    this.database.ElementExample.ExportHeader(), list, this.gpsdb, this.ododb, this.routedb, this.project, (bool)a[2], (bool)a[3]);
                e.Result = "Exported.";
            }
            catch (Win32Exception)
            {
                // No program opens .csv files here; the file is written all the same.
                e.Result = "Exported to " + filename;
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage is clamped to the bar's range, because values outside it make
            // ProgressBar.Value throw; with the default 0 to 100, a report of 120 shows as 100.
            this.progressBar1.Value = e.ProgressPercentage < this.progressBar1.Minimum ? this.progressBar1.Minimum : e.ProgressPercentage > this.progressBar1.Maximum ? this.progressBar1.Maximum : e.ProgressPercentage;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.exportButton.Enabled = true;
            // e.Error is checked first, since reading Result after a failed run throws.
            this.statusLabel.Text = e.Error != null ? "Export failed: " + e.Error.Message : e.Result.ToString();
        }
    }
}
