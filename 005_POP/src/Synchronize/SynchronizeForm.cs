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
    public class SynchronizeForm : Form
    {
        private Project.Track track;
        private Database2 syncDB;
        private TextBox textBox1;
        private Button syncButton;
        private ProgressBar progressBar1;
        private BackgroundWorker worker;

        public SynchronizeForm(Project.Track track)
        {
            InitializeComponent();
            this.track = track;
            syncDB = track.Exist ? track.ExtraDatabase(new Database2().ToString()) as Database2 : null;
            if (syncDB == null)
            {
                MessageBox.Show("Please Open Project.");
                Dispose();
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
            worker.RunWorkerAsync();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            syncDB.SyncIndex(track.SurveyDatabase, track.ProjectInfo, 0, (BackgroundWorker)sender);
            syncDB.Save();
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            syncButton.Enabled = true;
            if (e.Error != null)
            {
                textBox1.Text = "Synchronize failed: " + e.Error.Message;
                return;
            }
            ShowState();
            Core.Devices.IRI.Database iriDB = track.SurveyDatabase.Get(Core.Configuration.UniqueName(Core.Enum.DatabaseType.IRI, null)) as Core.Devices.IRI.Database;
            if (iriDB != null && syncDB.IsSync)
            {
                iriDB.Open();
                Devices.IRI.Graph graph = new Devices.IRI.Graph(syncDB, iriDB, track.SurveyDatabase.OdoDB, track.ProjectInfo, track.SurveyDatabase.RouteDB);
                graph.MdiParent = MdiParent;
                graph.Show();
            }
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.syncButton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Multiline = true;
            this.textBox1.ReadOnly = true;
            this.syncButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.syncButton.Text = "Synchronize";
            this.syncButton.Click += new System.EventHandler(this.syncButton_Click);
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Height = 14;
            this.worker.WorkerReportsProgress = true;
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
            this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.worker_ProgressChanged);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            this.ClientSize = new System.Drawing.Size(320, 160);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.syncButton);
            this.Name = "SynchronizeForm";
            this.Text = "Synchronize";
            this.ResumeLayout(false);
        }
    }
}
