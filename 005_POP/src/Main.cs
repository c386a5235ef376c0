/*
 * Main is the MDI host window for a survey project and sends every navigation request to one
 * shared position key. On load, ShowWelcome disables the form and starts WelcomeThread. That
 * thread loads plugins, builds the device buttons and starts the autosave timer, and its
 * completion asks for the user name. Open replaces track and runs backgroundWorker1, which calls
 * track.Open; completion rebuilds the View, Calibration and Export strips from track.Database().
 * The Goto overloads turn a GPS point, distance or event into a key, and ShowData pushes that key
 * to every database's playback and calibrate views and to the Current window. State shared across
 * these paths lives in track, dbList and currentKey, and each device button's Name holds an index
 * into dbList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;

using Core.Devices;
using Core.Devices.Camera;
using Core.Devices.GPS;
using Core.Devices.Odometer;
using Core.Event;
using Core.Security;
using Core.Enum;
using Core.Data;
using Core.Project;

using Host.Types;

using NORRETO;

using Plugins;

using Forms;

using POP.Synchronize;
using POP.RemoveTools;

namespace POP
{
	public partial class Main : Form , Core.InterfacePopMain
	{
        WelcomeForm welcomeForm = null;
        /// <summary>
        /// Pairs returned by track.Database(). Buttons store indexes into this array, so it is
        /// reassigned only inside SetToolStripButton, together with the buttons that index it.
        /// </summary>
        KeyValuePair<string, AbDatabase>[] dbList;
        /// <summary>
        /// Replaced by Open and by a failed open; views, plugins and forms receive this instance
        /// when they are created.
        /// </summary>
        Project.Track track = new Project.Track();
        /// <summary>
        /// The last plugin whose main window was shown; IsPluginUsing reads its isShown flag.
        /// </summary>
        Host.Types.AvailablePlugin usingPlugin = null;
        /// <summary>
        /// Names of the plugins found at startup, passed to KeyForm and listed in the About window.
        /// </summary>
        ArrayList pluginList = new ArrayList();
        int sleepTime = 0;
        /// <summary>
        /// The last key shown; -1 means none yet, and ShowData(int, long) then takes the database's
        /// own current key.
        /// </summary>
        long currentKey = -1;
        /// <summary>
        /// The size used when tiling windows. It starts as the screen working area and is updated
        /// by Main_SizeChanged and by tiledView_Click.
        /// </summary>
        Size workingSpace = Screen.PrimaryScreen.WorkingArea.Size;

		public Main()
		{
			InitializeComponent();
		}

        /// <summary>
        /// The welcome window stays open as an MDI child while the main form is disabled;
        /// WelcomeThread_RunWorkerCompleted enables the form again.
        /// </summary>
        private void ShowWelcome()
        {
            welcomeForm = new WelcomeForm(false, false);
            welcomeForm.MdiParent = this;
            welcomeForm.Show();
            welcomeForm.Activate();
            Enabled = false;
            Text = "Welcome To " + Core.Version.POP;

            WelcomeThread.RunWorkerAsync();
        }

        private TabPage SelectedTab = null;

        /// <summary>
        /// This runs on a worker thread. Status labels are set through the Callback helpers instead
        /// of directly, tool strips and the timer are handled on the UI thread, and the sleeps only
        /// pace the welcome messages so they can be read.
        /// </summary>
        private void WelcomeThread_DoWork(object sender, DoWorkEventArgs e)
        {
            welcomeForm.AppendText(Text);
            Thread.Sleep(1000);

            Callback.StatusStrip.Label.Text(statusStrip1, toolStripStatusLabel1, Text);
            Callback.Toolstrip.Label.Text(toolStrip5, userToolStripLabel , "Welcome\r\n" + Configuration.User);

            welcomeForm.AppendText("Loading Plugins");
            // LoadPlugins runs on this worker thread and adds each button through Invoke.
            LoadPlugins();
            // Rebuilding tool strips touches controls, so it is marshalled to the UI thread.
            Invoke(new MethodInvoker(SetToolStripButton));

            welcomeForm.AppendText("Starting Timer");
            // timer1 has a 60000 ms interval, so once started it saves the track every minute
            // through timer1_Tick; the Windows Forms timer is started on the UI thread that owns
            // it.
            Invoke(new MethodInvoker(timer1.Start));
            Thread.Sleep(1000);

            welcomeForm.AppendText("Completed Loading. Welcome to POP.");

            // From here on, every completion of backgroundWorker1 (each project open) also hides
            // the progress bar and status label and enables the form.
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(StatusStripInvisible);
            Thread.Sleep(3000);
        }

        private void WelcomeThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs back on the UI thread. It sizes the menu for the Project tab and
            // re-enables the form that ShowWelcome disabled. If the user cancels the name prompt, the
            // application closes.
            menuTab_SelectedIndexChanged(projectTab, null);
            Enabled = true;
            welcomeForm.Close();
            GetUser(true);
        }

        WelcomeForm aboutForm = null;
        /// <summary>
        /// Rebuilds the View, Calibration and Export strips from a fresh dbList, one button per
        /// capability, each named with its index i. For example, if dbList[2] can play back and
        /// export, a button named "2" appears in both View and Export. It runs on every tab change
        /// and after each open.
        /// </summary>
        private void SetToolStripButton()
        {
            dbList = track.Database();

            deviceToolStrip.Items.Clear();
            exportToolStrip.Items.Clear();
            calibrateToolStrip.Items.Clear();
            for (int i = 0; i < dbList.Length; i++)
            {
                if (dbList[i].Value.CanPlayback) deviceToolStrip.Items.Add(NewToolStripButton(i, new EventHandler(deviceToolStripButton_Click), dbList[i].Value.Name));
                if (dbList[i].Value.CanCalibrate) calibrateToolStrip.Items.Add(NewToolStripButton(i, new EventHandler(calibrate_Click), dbList[i].Value.Name));
                if (dbList[i].Value.CanExport) exportToolStrip.Items.Add(NewToolStripButton(i, new EventHandler(exportToolStripButton_Click), dbList[i].Value.ExportName));
            }
        }

        /// <summary>
        /// The index written into Name is what the click handlers parse back to find the database
        /// in dbList. The text goes through InsertSpace, and any triple space is then reduced to
        /// one.
        /// </summary>
        private ToolStripButton NewToolStripButton(int index, EventHandler click, string text)
        {
            ToolStripButton t = new ToolStripButton();
            t.ImageAlign = ContentAlignment.MiddleLeft;
            t.ImageTransparentColor = System.Drawing.Color.Magenta;
            t.Name = index.ToString();
            t.Size = new System.Drawing.Size(110, 20);
            t.Text = NORRETO.String.InsertSpace(text).Replace("   ", " ");
            t.Visible = true;
            t.Click += click;
            t.ImageTransparentColor = Color.White;
            t.Image = dbList[index].Value.Icon;

            return t;
        }

        /// <summary>
        /// The button's Name is parsed back into a dbList index; the calibrate view gets its own
        /// worker, whose progress drives the status strip.
        /// </summary>
        private void calibrate_Click(object sender, EventArgs e)
        {
            ToolStripButton t = sender as ToolStripButton;
            int index = NORRETO.String.ToInt(t.Name);

            dbList[index].Value.NewCalibrateView(this, track, NewBackgroundWorker());
        }

        private void deviceToolStripButton_Click(object sender, EventArgs e)
        {
            ToolStripButton t = sender as ToolStripButton;
            // Same lookup as calibrate_Click, opening a playback view for that database.
            dbList[NORRETO.String.ToInt(t.Name)].Value.NewPlaybackView(this, track, NewBackgroundWorker());
        }

        /// <summary>
        /// The argument is a dbList index as a string; the result echoes it back so the completion
        /// handler can tell which database was opened.
        /// </summary>
        private void Background_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = e.Argument;
            BackgroundWorker bw = (BackgroundWorker)sender;
            dbList[NORRETO.String.ToInt(e.Argument.ToString())].Value.Open(bw);
        }

        private void exportToolStripButton_Click(object sender, EventArgs e)
        {
            ToolStripButton t = sender as ToolStripButton;
            // The index comes from the button Name set in NewToolStripButton; the export view also
            // gets the current user name.
            int index = (int)NORRETO.String.Numeric(t.Name);
            
            dbList[index].Value.ExportView(this, track, Configuration.User);
        }

        /// <summary>
        /// Closing every MDI child first keeps views of the old track from staying open. The form
        /// remains disabled until backgroundWorker1 completes. Calling Open again while an earlier
        /// open is still running makes RunWorkerAsync throw InvalidOperationException.
        /// </summary>
        public void Open(string filename)
        {
            closeAllToolStripButton1_Click(null, null);
            Enabled = false;

            History.Projects.Add(filename);

            track = new Project.Track();
            track.OpenLog(true, this);
            backgroundWorker1.RunWorkerAsync(filename);
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            // The first filter entry, selected by default, shows both .rosy and .ref files.
            openFileDialog1.Filter = "Project|*.rosy;*.ref|ROSY|*.rosy|REF|*.ref|AVI|*.avi";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) Open(openFileDialog1.FileName);
        }

        private void Main_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Ctrl+S reaches here even when a child control has
            // focus.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.S)
            {
                saveStripButton1_Click(sender, e);
            }
            else if ((e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt)) && e.Shift
            && e.KeyCode == Keys.P)
            {
                Core.Security.EasterEggs.ShowEasterEggs();
            }
        }

        /// <summary>
        /// Public entry point that saves the same way as the Save button.
        /// </summary>
        public void Save()
        {
            saveStripButton1_Click(null, null);
        }

        private void saveStripButton1_Click(object sender, EventArgs e)
        {
            track.Save();
        }
        
        #region Plugin Events
        #region Survey Event
        /// <summary>
        /// k is a fraction of the whole surveyed distance. For example, a total of 1200 and k =
        /// 0.25 gives Goto(300.0). Nothing happens without both an odometer database and a route
        /// database.
        /// </summary>
        public void SetOdoSelectedDistance(double k)
        {
            Core.Devices.Odometer.Database odoDB = (Core.Devices.Odometer.Database)track.SurveyDatabase.Get(DatabaseType.Odometer);

            if (odoDB != null && track.SurveyDatabase.RouteDB != null)
            {
                double distance = track.SurveyDatabase.RouteDB.SurveyDistanceAll(odoDB) * k;
                Goto(distance);
            }
        }

        public void EventClick(Core.Event.Event form , int index)
        {
            // The event at that index supplies the key to jump to.
            Goto(track.SurveyDatabase.EventDB.Get(index).Key);
        }

        public void SynchronizeFinish()
        {

        }

        /// <summary>
        /// The key is the position key that all databases share; ShowData resolves it in each of
        /// them.
        /// </summary>
        public void Goto(long key)
        {
            ShowData(key);
        }
        #endregion
        #region InterfaceOfPop
        /// <summary>
        /// X goes to GetKey as the first coordinate and Y as the second; without a GPS database the
        /// call does nothing.
        /// </summary>
        public void Goto(PointF gpsCoordinate)
        {
            if (track.SurveyDatabase.GPSDB != null)
            {
                long key = track.SurveyDatabase.GPSDB.GetKey(gpsCoordinate.X, gpsCoordinate.Y);
                ShowData(key);
            }
        }

        /// <summary>
        /// The distance is mapped to a key by the odometer database; without one the call does
        /// nothing.
        /// </summary>
        public void Goto(double distance)
        {
            if (track.SurveyDatabase.OdoDB != null)
            {
                long key = track.SurveyDatabase.OdoDB.GetKey(distance);
                ShowData(key);
            }
        }
        #endregion
        #endregion

        private void Main_Load(object sender, EventArgs e)
        {
            ShowWelcome();
        }

        private void GetUserToolStripButton1_Click(object sender, EventArgs e)
        {
            GetUser(false);
        }

        /// <summary>
        /// Asks for the user's name. Cancel closes the application only when closeOnCancel is set,
        /// as at start; Change User keeps the current name.
        /// </summary>
        private void GetUser(bool closeOnCancel)
        {
            Forms.InputBoxResult result = Forms.InputBox.Show("Enter your name:", "Welcome", Configuration.User, -2, -2);
            if (result.OK)
            {
                Configuration.User = result.Text;
                Callback.Toolstrip.Label.Text(toolStrip5, userToolStripLabel, "Welcome\r\n" + Configuration.User);
            }
            else if (closeOnCancel) Close();
        }

        private void LoadPlugins()
        {
            Plugins.Plugin.FindPlugins(Application.StartupPath);
            int count = 0;
            pluginList.Clear();

            foreach (Host.Types.AvailablePlugin thisPlugin in Plugins.Plugin.AvailablePlugins)
            {

                ToolStripButton newButton = new ToolStripButton();
                newButton.Image = thisPlugin.Instance.Icon;
                newButton.ImageAlign = ContentAlignment.MiddleLeft;
                newButton.ImageTransparentColor = Color.White;
                newButton.Name = thisPlugin.Instance.Name + "ToolsToolStripButton";
                newButton.Size = new System.Drawing.Size(110, 20); 
                newButton.Text = thisPlugin.Instance.Name;
                newButton.Visible = true;
                newButton.Click += new EventHandler(pluginToolsToolStripButton_Click);

                Invoke(new MethodInvoker(delegate { pluginToolStrip.Items.Add(newButton); }));

                welcomeForm.AppendText(" Loading " + newButton.Text);
                pluginList.Add(newButton.Text);
                Thread.Sleep(300);
                count++;
            }

            if (count == 0) welcomeForm.AppendText(" No Plugin Found.");
        }

        private void pluginToolsToolStripButton_Click(object sender, EventArgs e)
        {
            if (track.Exist == false)
            {
                MessageBox.Show("Please Open Project.");
                return;
            }

            ToolStripButton t = (ToolStripButton)sender;
            AvailablePlugin ap = Plugins.Plugin.AvailablePlugins.Find(t.Text);

            if (ap != null)
            {
                int result = InstallationKey.IsContainPlugin(Core.Configuration.Serial, ap.Instance.Name);
                if (result != 0)
                {
                    MessageBox.Show("Error Code: " + result.ToString());
                    KeyForm key = new KeyForm(pluginList);
                    key.MdiParent = this;
                    key.Show();
                    key.Activate();
                }
                else
                {
                    ap.Instance.Track = track;
                    if (ap.Instance.MainInterface == null)
                    {
                        MessageBox.Show("Please contact the depveloper");
                    }
                    else
                    {
                        if (!ap.Instance.MainInterface.IsMdiContainer) ap.Instance.MainInterface.MdiParent = this;
                        ap.Instance.Parent = this;

                        ap.Instance.MainInterface.Show();
                        ap.Instance.MainInterface.Activate();
                        usingPlugin = ap;
                    }
                }
            }
        }

        private bool IsPluginUsing()
        {
            if (usingPlugin != null) return usingPlugin.Instance.isShown;
            return false;
        }

        #region Data View
        /// <summary>
        /// Autosave fired by timer1 once a minute after the welcome sequence.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            saveStripButton1_Click(sender, e);
        }

        private void ShowData()
        {
            // Uses the odometer database's current element as the position.
            long key = ((AbDatabase)track.SurveyDatabase.OdoDB).Get().Key;
            ShowData(key);
        }

        /// <summary>
        /// A key of -1 is replaced by the first database's current key, and that key is then used
        /// for the rest. For example, with key -1 and a current key of 500 in dbList[0], every
        /// database and the Current window show key 500. With an empty dbList, ShowCurrent receives
        /// -1.
        /// </summary>
        private void ShowData(long key)
        {
            for (int i = 0; i < dbList.Length; i++)
            {
                if (key == -1) key = dbList[i].Value.Get().Key;
                ShowData(i, key);
            }
            ShowCurrent(key);
        }

        CurrentForm currentForm = null;

        /// <summary>
        /// Fills the Current window from the route, odometer and GPS databases at that key.
        /// </summary>
        private void ShowCurrent(long key)
        {
            Core.Route.Database routeDB = track.SurveyDatabase.RouteDB;
            Core.Devices.Odometer.Database odoDB = track.SurveyDatabase.OdoDB;
            if (currentForm == null || currentForm.IsDisposed || routeDB == null || odoDB == null) return;
            // The section index comes from the lower route boundary at the key. The offset in the
            // section is the distance at the key minus the distance at the section's start key;
            // for example, 1500 − 1200 = 300. With no route element, the name is empty and the
            // begin value and offset are 0.
            int section = routeDB.FindLowerIndex(key);
            Core.Route.Element route = routeDB.Get(section) as Core.Route.Element;
            double distance = odoDB.GetDistance(key);
            double lat = 0, lon = 0, altitude;
            // Latitude and longitude stay 0 when there is no GPS database.
            if (track.SurveyDatabase.GPSDB != null) track.SurveyDatabase.GPSDB.GetGPSPositiion(key, out lat, out lon, out altitude);
            currentForm.ShowData(section, route == null ? "" : route.Name, route == null ? 0 : route.Begin,
                route == null ? 0 : distance - odoDB.GetDistance(route.Key), routeDB.GetSTAString(odoDB, key), lat, lon, distance);
        }

        private void ShowData(int dbIndex)
        {
            // Re-shows one database at the last key shown.
            ShowData(dbIndex, currentKey);
        }

        private void ShowData(int dbIndex, long key)
        {
            if (key == -1) key = dbList[dbIndex].Value.Get().Key;
            // Recording the key lets windows opened later, such as the Current window, start at
            // the same place.
            currentKey = key;

            dbList[dbIndex].Value.ShowPlaybackData(track, key);
            dbList[dbIndex].Value.ShowCalibrateData(track, key);
        }
        #endregion

        #region ToolStrip
        #region Windows Tab

        /// <summary>
        /// Closes all children, reopens one playback view per View button, and creates the Current
        /// window. ShowCurrent does nothing until that window exists.
        /// </summary>
        private void allFormsToolStripButton1_Click(object sender, EventArgs e)
        {
            closeAllToolStripButton1_Click(sender, e);
            for (int i = 0; i < deviceToolStrip.Items.Count;i++ ) deviceToolStripButton_Click(deviceToolStrip.Items[i], e);
            currentForm = new CurrentForm("current");
            currentForm.MdiParent = this;
            currentForm.Show();
            ShowCurrent(currentKey);
        }

        private void tiledView_Click(object sender, EventArgs e)
        {
            Core.Devices.Camera.Database asset = Core.Devices.Camera.Database.GetMiddleAsset();
            // The image size comes from the first element of the middle camera asset, or 0×0 when
            // there is none.
            Size assetSize = asset != null && asset.Count > 0 ? ((Core.Devices.Camera.Element)asset.Get(0)).GetImageSize() : new Size(0, 0);
            // The MDI client area, when present, replaces the size set by Main_SizeChanged.
            foreach (Control control in Controls) if (control is MdiClient) workingSpace = control.ClientSize;
            Core.Display.SetFormLocation(MdiChildren, workingSpace, new Point(0, 0), assetSize, Core.Devices.Camera.Database.ConcatnatedPavementSize(), new ArrayList(), new ArrayList());
        }

        private void horizontalView_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void verticalView_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void cascadeView_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void inforToolStripButton3_Click(object sender, EventArgs e)
        {
            Project.ProjectInfoForm info = new Project.ProjectInfoForm(track);
            info.MdiParent = this;
            info.Show();
        }

        private void closeAllToolStripButton1_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array, so closing forms during the loop does not disturb the
            // iteration.
            foreach (Form item in MdiChildren) item.Close();
        }

        private void Main_SizeChanged(object sender, EventArgs e)
        {

            // Keeps the client height and reduces the width by 5; tiledView_Click may replace this
            // with the MDI client size.
            workingSpace = new Size(ClientSize.Width - 5, ClientSize.Height);
        }

        private void videoFormToolStripButton_Click(object sender, EventArgs e)
        {
            
            closeAllToolStripButton1_Click(sender, e);
            for (int i = 0; i < deviceToolStrip.Items.Count; i++)
            {
                // Camera views are picked by a case-insensitive "camera" in the button text, so a
                // database whose display name lacks that word is not opened here.
                if (deviceToolStrip.Items[i].Text.ToLower().Contains("camera")) deviceToolStripButton_Click(deviceToolStrip.Items[i], e);
            }
        }

        private void playbackViewToolStripButton_Click(object sender, EventArgs e)
        {
            closeAllToolStripButton1_Click(sender, e);
            for (int i = 0; i < deviceToolStrip.Items.Count; i++)
            {
                deviceToolStripButton_Click(deviceToolStrip.Items[i], e);
            }
        }
        #endregion
        #region Tools Tab
        SynchronizeForm syncForm = null;

        private void syncronizeToolstrip_Click(object sender, EventArgs e)
        {
            // Only one synchronize window exists; clicking while it is open does nothing.
            if (syncForm == null || syncForm.IsDisposed)
            {
                syncForm = new SynchronizeForm(track);

                // The constructor may dispose the form itself, in which case nothing is shown.
                if (syncForm.IsDisposed) return;

                syncForm.MdiParent = this;
                syncForm.Show();
                syncForm.Activate();
            }
        }

        RemoveList removeForm = null;

        private void removeToolstoolStripButton4_Click(object sender, EventArgs e)
        {
            // Single instance, handled the same way as the synchronize window.
            if (removeForm == null || removeForm.IsDisposed)
            {
                removeForm = new RemoveList();

                if (removeForm.IsDisposed) return;

                removeForm.MdiParent = this;
                removeForm.Show();
                removeForm.Activate();
            }
        }

        private void removeToolstoolStripButton4_Click2(object sender, EventArgs e)
        {
        }
  
		private void paveCalibrateToolstrip_Click(object sender, EventArgs e)
		{
			// Only the first pavement database is calibrated; with none, the click does nothing.
			// The designer hides this button, and backgroundWorker1_RunWorkerCompleted calls this
			// handler directly.
			if (Core.Devices.Camera.Database.PavementDatabases.Length > 0)
				Core.Devices.Camera.Database.PavementDatabases[0].NewCalibrateView(this, track, NewBackgroundWorker());
		}

		private void ShowDataPavementCalibration(long key)
		{
		}
        #endregion

        private void menuTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilding here keeps the device strips in step with whatever track is loaded.
            SetToolStripButton();

            // Selecting the "<<" tab collapses the menu to 30
            // px. Selecting it again while already collapsed reselects the last real tab, stored
            // in SelectedTab.
            if (menuTab.SelectedTab == hideMenu)
            {
                if (menuTab.Width > 30) menuTab.Width = 30;
                else menuTab.SelectedTab = SelectedTab;
            }
            else
            {
                if (menuTab.SelectedTab == projectTab) menuTab.Width = 30 + toolStrip5.Width;
                else if (menuTab.SelectedTab == toolsTab) menuTab.Width = 30 + pluginToolStrip.Width;
                else if (menuTab.SelectedTab == windowsTab) menuTab.Width = 30 + toolStrip9.Width;
                else if (menuTab.SelectedTab == ViewTab) menuTab.Width = 30 + deviceToolStrip.Width;
                else if (menuTab.SelectedTab == exportTab) menuTab.Width = 30 + exportToolStrip.Width;
                else if (menuTab.SelectedTab == calibrationTab) menuTab.Width = 30 + calibrateToolStrip.Width;
                else menuTab.Width = 30;

                SelectedTab = menuTab.SelectedTab;
            }
        }

        #endregion
        
        private void ShowConfiguration_Click(object sender, EventArgs e)
        {
            Core.Configuration.ShowConfigForm();
        }

        KeyForm keyForm = null;
        private void registerToolStripButton2_Click(object sender, EventArgs e)
        {
            // The registration window is reused while it is open and recreated after it has been
            // closed.
            if (keyForm == null || keyForm.IsDisposed ) keyForm = new KeyForm(pluginList);
            keyForm.MdiParent = this;
            keyForm.Show();
            keyForm.Activate();
        }

        private void CheckKey()
        {
            // A nonzero result from the key check disables the whole side menu.
            if (InstallationKey.IsValidActivateKey2(Core.Configuration.Serial) != 0)
            {
                POPEnable(false);
            }
        }

        private void POPEnable(bool value)
        {
            menuTab.Enabled = value;
        }

        private void HistoryList_Click(object sender, EventArgs e)
        {
            History.Projects.Form(this, track);
        }

        /// <summary>
        /// Each view gets its own worker. Progress reports show the status strip and disable the
        /// form, and completion hides the strip and enables the form again.
        /// </summary>
        private BackgroundWorker NewBackgroundWorker()
        {
            BackgroundWorker b = new BackgroundWorker();
            b.WorkerReportsProgress = true;
            b.RunWorkerCompleted += new RunWorkerCompletedEventHandler(StatusStripInvisible);
            b.ProgressChanged += new ProgressChangedEventHandler(BackgroundProgressChanged);
            return b;
        }

        private void StatusStripInvisible(object sender, RunWorkerCompletedEventArgs e)
        {
            toolStripProgressBar1.Visible = false;
            toolStripStatusLabel1.Visible = false;
            Enabled = true;
        }

        private void BackgroundProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            toolStripProgressBar1.Visible = true;
            toolStripStatusLabel1.Visible = true;
            // The form stays disabled for as long as progress keeps arriving; StatusStripInvisible
            // enables it again on completion.
            Enabled = false;
            // Clamps to the bar's range, which is left at the default 0 to 100. For example, 120
            // becomes 100 and −5 becomes 0.
            toolStripProgressBar1.Value = e.ProgressPercentage < toolStripProgressBar1.Minimum ? toolStripProgressBar1.Minimum : e.ProgressPercentage > toolStripProgressBar1.Maximum ? toolStripProgressBar1.Maximum : e.ProgressPercentage;
            toolStripStatusLabel1.Text = e.UserState == null ? "" : e.UserState.ToString();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // With a null argument nothing is opened and the result stays null.
            if (e.Argument != null)
            {
                e.Result = e.Argument;
                // Progress from track.Open reaches BackgroundProgressChanged through
                // backgroundWorker1.
                track.Open(e.Argument.ToString(), backgroundWorker1);
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A project that failed to open is dropped, and the failure is shown.
            if (e.Error != null)
            {
                track = new Project.Track();
                SetToolStripButton();
                Enabled = true;
                MessageBox.Show("Open failed: " + e.Error.Message);
                return;
            }
            SetToolStripButton();
            Text = track.ProjectInfo.ShortName;
            Enabled = true;
            // Recomputes workingSpace for the newly opened project.
            Main_SizeChanged(null, null);
            if (Core.Devices.Camera.Database.PavementDatabases.Length > 0)
            {
                // A first pavement database with no calibration opens its calibration view right
                // away.
                if (Core.Devices.Camera.Database.PavementDatabases[0].Calibration == null)
                {
                    paveCalibrateToolstrip_Click(null, null);
                }
            }
        }

        private void Main_EnabledChanged(object sender, EventArgs e)
        {
            // A request is encoded in the form's Name as space-separated words: a marker, a dbList
            // key and an element index. For example, "MdiUpadate X 42" jumps to element 42 of the
            // database whose key is "X". Name is not cleared here, so every later enable repeats
            // the jump.
            if (Enabled == true && Name.Contains("MdiUpadate"))
            {
                string[] param = Name.Split(' ');
                
                foreach (KeyValuePair<string, AbDatabase> db in dbList)
                {
                    if (db.Key.Equals(param[1]))
                    {
                        long key = db.Value.Get(NORRETO.String.ToInt(param[2])).Key;
                        Goto(key);
                    }
                }
            }
        }

        private void openLogToolStripButton4_Click(object sender, EventArgs e)
        {
            // Opens the log with false, whereas Open passes true when a project is being loaded.
            if (track != null) track.OpenLog(false, this);
        }

        private void aboutToolStripButton2_Click(object sender, EventArgs e)
        {
            // The text is built only when the window is created. Each plugin shows its registered
            // version, or its name followed by " 1.0".
            if ( aboutForm == null || aboutForm.IsDisposed)
            {
                aboutForm = new WelcomeForm(true, true);
                aboutForm.MdiParent = this;
                aboutForm.AppendText("About POP");
                aboutForm.AppendText(" " + Core.Version.POP);
                aboutForm.AppendText(" " + Core.Version.Core);
                foreach (string item in pluginList)
                    if (Core.Version.Contain(item)) aboutForm.AppendText(" " + Core.Version.Get(item));
                    else aboutForm.AppendText(" " + item + " 1.0");
                aboutForm.AppendText("For more Information, visit http://docs.example/\r\nEmail: support@mail.example");
            }
            aboutForm.Show();
            aboutForm.Activate();
        }   
	}
}
