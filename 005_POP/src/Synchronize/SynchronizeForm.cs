/*
 * The Synchronize database is found among the track's extra databases by the name that a fresh
 * Database2 gives through ToString. The button disables itself and runs SyncIndex and Save on a
 * background worker, off the UI thread. Progress reaches the bar through ProgressChanged, and
 * completion runs back on the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace POP.Synchronize
{
    /// <summary>
    /// The front end of the track's Synchronize database: its state, and Synchronize, which lays
    /// points at the interval the user enters, saves them and opens the IRI graph when the project
    /// has a bump-integrator database. With no project open it disposes itself.
    /// </summary>
    public partial class SynchronizeForm : Form
    {
        private Project.Track track;
        private Database2 syncDB;

        public SynchronizeForm(Project.Track track)
        {
            InitializeComponent();
            this.track = track;
            syncDB = track.Exist ? track.ExtraDatabase(new Database2().ToString()) as Database2 : null;
            if (syncDB == null)
            {
                MessageBox.Show("Please Open Project.");
                Dispose();
                // Returning here keeps ShowState from reading a null database.
                return;
            }
            ShowState();
        }

        private void ShowState()
        {
            textBox1.Text = syncDB.IsSync ? syncDB.Text() : "Not synchronized.";
        }

        private void syncButton_Click(object sender, EventArgs e)
        {
            syncButton.Enabled = false;
            // With the button disabled, a second RunWorkerAsync cannot start while the worker is
            // busy.
            worker.RunWorkerAsync();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            syncDB.SyncIndex(track.SurveyDatabase, track.ProjectInfo, 0, (BackgroundWorker)sender);
            syncDB.Save();
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Setting Value outside Minimum..Maximum throws, so the percentage is clamped: 120
            // with a maximum of 100 becomes 100.
            progressBar1.Value = e.ProgressPercentage < progressBar1.Minimum ? progressBar1.Minimum : e.ProgressPercentage > progressBar1.Maximum ? progressBar1.Maximum : e.ProgressPercentage;
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The button is re-enabled before the error check, so a failed run can be retried.
            syncButton.Enabled = true;
            if (e.Error != null)
            {
                textBox1.Text = "Synchronize failed: " + e.Error.Message;
                return;
            }
            ShowState();
            // The graph opens only when the survey holds an IRI database and the database is
            // synchronized, and that database is opened before the graph gets it.
            Core.Devices.IRI.Database iriDB = track.SurveyDatabase.Get(Core.Configuration.UniqueName(Core.Enum.DatabaseType.IRI, null)) as Core.Devices.IRI.Database;
            if (iriDB != null && syncDB.IsSync)
            {
                iriDB.Open();
                Devices.IRI.Graph graph = new Devices.IRI.Graph(syncDB, iriDB, track.SurveyDatabase.OdoDB, track.ProjectInfo, track.SurveyDatabase.RouteDB);
                graph.MdiParent = MdiParent;
                graph.Show();
            }
        }
    }
}
