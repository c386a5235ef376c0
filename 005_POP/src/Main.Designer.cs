namespace POP
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.hideMenu = new System.Windows.Forms.TabPage();
            this.exportTab = new System.Windows.Forms.TabPage();
            this.exportToolStrip = new System.Windows.Forms.ToolStrip();
            this.windowsTab = new System.Windows.Forms.TabPage();
            this.toolStrip9 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.openAll = new System.Windows.Forms.ToolStripButton();
            this.closeAll = new System.Windows.Forms.ToolStripButton();
            this.videoView = new System.Windows.Forms.ToolStripButton();
            this.playbackView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tiledView = new System.Windows.Forms.ToolStripButton();
            this.horizontalView = new System.Windows.Forms.ToolStripButton();
            this.verticalView = new System.Windows.Forms.ToolStripButton();
            this.cascadeView = new System.Windows.Forms.ToolStripButton();
            this.calibrationTab = new System.Windows.Forms.TabPage();
            this.calibrateToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolsTab = new System.Windows.Forms.TabPage();
            this.pluginToolStrip = new System.Windows.Forms.ToolStrip();
            this.removeToolstoolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.syncronizeToolstrip = new System.Windows.Forms.ToolStripButton();
            this.paveCalibrateToolstrip = new System.Windows.Forms.ToolStripButton();
            this.ViewTab = new System.Windows.Forms.TabPage();
            this.deviceToolStrip = new System.Windows.Forms.ToolStrip();
            this.projectTab = new System.Windows.Forms.TabPage();
            this.toolStrip5 = new System.Windows.Forms.ToolStrip();
            this.userToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.changeUsertoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel8 = new System.Windows.Forms.ToolStripLabel();
            this.openToolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.inforToolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.registerToolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.aboutToolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.menuTab = new System.Windows.Forms.TabControl();
            this.WelcomeThread = new System.ComponentModel.BackgroundWorker();
            this.openLogToolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1.SuspendLayout();
            this.exportTab.SuspendLayout();
            this.windowsTab.SuspendLayout();
            this.toolStrip9.SuspendLayout();
            this.calibrationTab.SuspendLayout();
            this.toolsTab.SuspendLayout();
            this.pluginToolStrip.SuspendLayout();
            this.ViewTab.SuspendLayout();
            this.projectTab.SuspendLayout();
            this.toolStrip5.SuspendLayout();
            this.menuTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "CSV|*.csv";
            // 
            // timer1
            // 
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 731);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.statusStrip1.Size = new System.Drawing.Size(1028, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(30, 17);
            this.toolStripStatusLabel1.Text = "POP ";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // hideMenu
            // 
            this.hideMenu.Location = new System.Drawing.Point(23, 4);
            this.hideMenu.Name = "hideMenu";
            this.hideMenu.Padding = new System.Windows.Forms.Padding(3);
            this.hideMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.hideMenu.Size = new System.Drawing.Size(129, 723);
            this.hideMenu.TabIndex = 6;
            this.hideMenu.Text = "<<";
            this.hideMenu.UseVisualStyleBackColor = true;
            // 
            // exportTab
            // 
            this.exportTab.Controls.Add(this.exportToolStrip);
            this.exportTab.Location = new System.Drawing.Point(23, 4);
            this.exportTab.Name = "exportTab";
            this.exportTab.Padding = new System.Windows.Forms.Padding(3);
            this.exportTab.Size = new System.Drawing.Size(129, 723);
            this.exportTab.TabIndex = 3;
            this.exportTab.Text = "Export";
            this.exportTab.UseVisualStyleBackColor = true;
            // 
            // exportToolStrip
            // 
            this.exportToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.exportToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.exportToolStrip.Location = new System.Drawing.Point(3, 3);
            this.exportToolStrip.Name = "exportToolStrip";
            this.exportToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.exportToolStrip.Size = new System.Drawing.Size(26, 717);
            this.exportToolStrip.TabIndex = 0;
            this.exportToolStrip.Text = "toolStrip8";
            // 
            // windowsTab
            // 
            this.windowsTab.Controls.Add(this.toolStrip9);
            this.windowsTab.Location = new System.Drawing.Point(23, 4);
            this.windowsTab.Name = "windowsTab";
            this.windowsTab.Padding = new System.Windows.Forms.Padding(3);
            this.windowsTab.Size = new System.Drawing.Size(129, 723);
            this.windowsTab.TabIndex = 5;
            this.windowsTab.Text = "Windows";
            this.windowsTab.UseVisualStyleBackColor = true;
            // 
            // toolStrip9
            // 
            this.toolStrip9.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStrip9.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip9.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel3,
            this.openAll,
            this.closeAll,
            this.videoView,
            this.playbackView,
            this.toolStripSeparator2,
            this.toolStripLabel2,
            this.tiledView,
            this.horizontalView,
            this.verticalView,
            this.cascadeView});
            this.toolStrip9.Location = new System.Drawing.Point(3, 3);
            this.toolStrip9.Name = "toolStrip9";
            this.toolStrip9.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip9.Size = new System.Drawing.Size(76, 717);
            this.toolStrip9.TabIndex = 0;
            this.toolStrip9.Text = "toolStrip9";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(73, 13);
            this.toolStripLabel3.Text = "Windows";
            // 
            // openAll
            // 
            this.openAll.Image = ((System.Drawing.Image)(resources.GetObject("openAll.Image")));
            this.openAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.openAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openAll.Name = "openAll";
            this.openAll.Size = new System.Drawing.Size(73, 20);
            this.openAll.Text = "Open All";
            this.openAll.Click += new System.EventHandler(this.allFormsToolStripButton1_Click);
            // 
            // closeAll
            // 
            this.closeAll.Image = ((System.Drawing.Image)(resources.GetObject("closeAll.Image")));
            this.closeAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.closeAll.ImageTransparentColor = System.Drawing.Color.Black;
            this.closeAll.Name = "closeAll";
            this.closeAll.Size = new System.Drawing.Size(73, 20);
            this.closeAll.Text = "Close All";
            this.closeAll.Click += new System.EventHandler(this.closeAllToolStripButton1_Click);
            // 
            // videoView
            // 
            this.videoView.Image = ((System.Drawing.Image)(resources.GetObject("videoView.Image")));
            this.videoView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.videoView.ImageTransparentColor = System.Drawing.Color.White;
            this.videoView.Name = "videoView";
            this.videoView.Size = new System.Drawing.Size(73, 20);
            this.videoView.Text = "Video";
            this.videoView.Click += new System.EventHandler(this.videoFormToolStripButton_Click);
            // 
            // playbackView
            // 
            this.playbackView.Image = ((System.Drawing.Image)(resources.GetObject("playbackView.Image")));
            this.playbackView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.playbackView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.playbackView.Name = "playbackView";
            this.playbackView.Size = new System.Drawing.Size(73, 20);
            this.playbackView.Text = "Playback";
            this.playbackView.Click += new System.EventHandler(this.playbackViewToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(73, 6);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(73, 13);
            this.toolStripLabel2.Text = "Arrangement";
            // 
            // tiledView
            // 
            this.tiledView.Image = ((System.Drawing.Image)(resources.GetObject("tiledView.Image")));
            this.tiledView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tiledView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiledView.Name = "tiledView";
            this.tiledView.Size = new System.Drawing.Size(73, 20);
            this.tiledView.Text = "Tiled";
            this.tiledView.Click += new System.EventHandler(this.tiledView_Click);
            // 
            // horizontalView
            // 
            this.horizontalView.Image = ((System.Drawing.Image)(resources.GetObject("horizontalView.Image")));
            this.horizontalView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.horizontalView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.horizontalView.Name = "horizontalView";
            this.horizontalView.Size = new System.Drawing.Size(73, 20);
            this.horizontalView.Text = "Horizontal";
            this.horizontalView.Click += new System.EventHandler(this.horizontalView_Click);
            // 
            // verticalView
            // 
            this.verticalView.Image = ((System.Drawing.Image)(resources.GetObject("verticalView.Image")));
            this.verticalView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.verticalView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.verticalView.Name = "verticalView";
            this.verticalView.Size = new System.Drawing.Size(73, 20);
            this.verticalView.Text = "Vertical";
            this.verticalView.Click += new System.EventHandler(this.verticalView_Click);
            // 
            // cascadeView
            // 
            this.cascadeView.Image = ((System.Drawing.Image)(resources.GetObject("cascadeView.Image")));
            this.cascadeView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cascadeView.ImageTransparentColor = System.Drawing.Color.Black;
            this.cascadeView.Name = "cascadeView";
            this.cascadeView.Size = new System.Drawing.Size(73, 20);
            this.cascadeView.Text = "Cascade";
            this.cascadeView.Click += new System.EventHandler(this.cascadeView_Click);
            // 
            // calibrationTab
            // 
            this.calibrationTab.Controls.Add(this.calibrateToolStrip);
            this.calibrationTab.Location = new System.Drawing.Point(23, 4);
            this.calibrationTab.Name = "calibrationTab";
            this.calibrationTab.Padding = new System.Windows.Forms.Padding(3);
            this.calibrationTab.Size = new System.Drawing.Size(129, 723);
            this.calibrationTab.TabIndex = 7;
            this.calibrationTab.Text = "Calibration";
            this.calibrationTab.UseVisualStyleBackColor = true;
            // 
            // calibrateToolStrip
            // 
            this.calibrateToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.calibrateToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.calibrateToolStrip.Location = new System.Drawing.Point(3, 3);
            this.calibrateToolStrip.Name = "calibrateToolStrip";
            this.calibrateToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.calibrateToolStrip.Size = new System.Drawing.Size(26, 717);
            this.calibrateToolStrip.TabIndex = 0;
            this.calibrateToolStrip.Text = "toolStrip1";
            // 
            // toolsTab
            // 
            this.toolsTab.Controls.Add(this.pluginToolStrip);
            this.toolsTab.Location = new System.Drawing.Point(23, 4);
            this.toolsTab.Name = "toolsTab";
            this.toolsTab.Padding = new System.Windows.Forms.Padding(3);
            this.toolsTab.Size = new System.Drawing.Size(129, 723);
            this.toolsTab.TabIndex = 1;
            this.toolsTab.Text = "Tools";
            this.toolsTab.UseVisualStyleBackColor = true;
            // 
            // pluginToolStrip
            // 
            this.pluginToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.pluginToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.pluginToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolstoolStripButton4,
            this.syncronizeToolstrip,
            this.paveCalibrateToolstrip});
            this.pluginToolStrip.Location = new System.Drawing.Point(3, 3);
            this.pluginToolStrip.Name = "pluginToolStrip";
            this.pluginToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.pluginToolStrip.Size = new System.Drawing.Size(126, 717);
            this.pluginToolStrip.TabIndex = 0;
            this.pluginToolStrip.Text = "toolStrip6";
            // 
            // removeToolstoolStripButton4
            // 
            this.removeToolstoolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("removeToolstoolStripButton4.Image")));
            this.removeToolstoolStripButton4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.removeToolstoolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeToolstoolStripButton4.Name = "removeToolstoolStripButton4";
            this.removeToolstoolStripButton4.Size = new System.Drawing.Size(123, 20);
            this.removeToolstoolStripButton4.Text = "Remove Tools Plugin";
            this.removeToolstoolStripButton4.Click += new System.EventHandler(this.removeToolstoolStripButton4_Click);
            // 
            // syncronizeToolstrip
            // 
            this.syncronizeToolstrip.Image = ((System.Drawing.Image)(resources.GetObject("syncronizeToolstrip.Image")));
            this.syncronizeToolstrip.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.syncronizeToolstrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.syncronizeToolstrip.Name = "syncronizeToolstrip";
            this.syncronizeToolstrip.Size = new System.Drawing.Size(123, 20);
            this.syncronizeToolstrip.Text = "Syncronize";
            this.syncronizeToolstrip.Click += new System.EventHandler(this.syncronizeToolstrip_Click);
            // 
            // paveCalibrateToolstrip
            // 
            this.paveCalibrateToolstrip.Image = ((System.Drawing.Image)(resources.GetObject("paveCalibrateToolstrip.Image")));
            this.paveCalibrateToolstrip.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.paveCalibrateToolstrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.paveCalibrateToolstrip.Name = "paveCalibrateToolstrip";
            this.paveCalibrateToolstrip.Size = new System.Drawing.Size(123, 20);
            this.paveCalibrateToolstrip.Text = "Pavement Setting";
            this.paveCalibrateToolstrip.Visible = false;
            this.paveCalibrateToolstrip.Click += new System.EventHandler(this.paveCalibrateToolstrip_Click);
            // 
            // ViewTab
            // 
            this.ViewTab.Controls.Add(this.deviceToolStrip);
            this.ViewTab.Location = new System.Drawing.Point(23, 4);
            this.ViewTab.Name = "ViewTab";
            this.ViewTab.Padding = new System.Windows.Forms.Padding(3);
            this.ViewTab.Size = new System.Drawing.Size(129, 723);
            this.ViewTab.TabIndex = 2;
            this.ViewTab.Text = "View";
            this.ViewTab.UseVisualStyleBackColor = true;
            // 
            // deviceToolStrip
            // 
            this.deviceToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.deviceToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.deviceToolStrip.Location = new System.Drawing.Point(3, 3);
            this.deviceToolStrip.Name = "deviceToolStrip";
            this.deviceToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.deviceToolStrip.Size = new System.Drawing.Size(26, 717);
            this.deviceToolStrip.TabIndex = 0;
            this.deviceToolStrip.Text = "toolStrip7";
            // 
            // projectTab
            // 
            this.projectTab.Controls.Add(this.toolStrip5);
            this.projectTab.Location = new System.Drawing.Point(23, 4);
            this.projectTab.Name = "projectTab";
            this.projectTab.Padding = new System.Windows.Forms.Padding(3);
            this.projectTab.Size = new System.Drawing.Size(129, 723);
            this.projectTab.TabIndex = 0;
            this.projectTab.Text = "Project";
            this.projectTab.UseVisualStyleBackColor = true;
            // 
            // toolStrip5
            // 
            this.toolStrip5.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStrip5.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userToolStripLabel,
            this.changeUsertoolStripButton,
            this.toolStripSeparator16,
            this.toolStripLabel8,
            this.openToolStripButton5,
            this.openLogToolStripButton4,
            this.saveToolStripButton4,
            this.inforToolStripButton3,
            this.toolStripSeparator1,
            this.toolStripLabel4,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripSeparator3,
            this.toolStripLabel1,
            this.toolStripButton1,
            this.registerToolStripButton2,
            this.aboutToolStripButton2});
            this.toolStrip5.Location = new System.Drawing.Point(3, 3);
            this.toolStrip5.Name = "toolStrip5";
            this.toolStrip5.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip5.Size = new System.Drawing.Size(93, 717);
            this.toolStrip5.TabIndex = 0;
            this.toolStrip5.Text = "toolStrip5";
            // 
            // userToolStripLabel
            // 
            this.userToolStripLabel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.userToolStripLabel.Name = "userToolStripLabel";
            this.userToolStripLabel.Size = new System.Drawing.Size(90, 13);
            this.userToolStripLabel.Text = "Welcome";
            // 
            // changeUsertoolStripButton
            // 
            this.changeUsertoolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("changeUsertoolStripButton.Image")));
            this.changeUsertoolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.changeUsertoolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.changeUsertoolStripButton.Name = "changeUsertoolStripButton";
            this.changeUsertoolStripButton.Size = new System.Drawing.Size(90, 20);
            this.changeUsertoolStripButton.Text = "Change User";
            this.changeUsertoolStripButton.Click += new System.EventHandler(this.GetUserToolStripButton1_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(90, 6);
            // 
            // toolStripLabel8
            // 
            this.toolStripLabel8.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripLabel8.Name = "toolStripLabel8";
            this.toolStripLabel8.Size = new System.Drawing.Size(90, 13);
            this.toolStripLabel8.Text = "Project";
            // 
            // openToolStripButton5
            // 
            this.openToolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton5.Image")));
            this.openToolStripButton5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.openToolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton5.Name = "openToolStripButton5";
            this.openToolStripButton5.Size = new System.Drawing.Size(90, 20);
            this.openToolStripButton5.Text = "Open";
            this.openToolStripButton5.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton4
            // 
            this.saveToolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton4.Image")));
            this.saveToolStripButton4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.saveToolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton4.Name = "saveToolStripButton4";
            this.saveToolStripButton4.Size = new System.Drawing.Size(90, 20);
            this.saveToolStripButton4.Text = "Save";
            this.saveToolStripButton4.Click += new System.EventHandler(this.saveStripButton1_Click);
            // 
            // inforToolStripButton3
            // 
            this.inforToolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("inforToolStripButton3.Image")));
            this.inforToolStripButton3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.inforToolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.inforToolStripButton3.Name = "inforToolStripButton3";
            this.inforToolStripButton3.Size = new System.Drawing.Size(90, 20);
            this.inforToolStripButton3.Text = "Information";
            this.inforToolStripButton3.Click += new System.EventHandler(this.inforToolStripButton3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(90, 6);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(90, 13);
            this.toolStripLabel4.Text = "History";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(90, 20);
            this.toolStripButton2.Text = "Project List";
            this.toolStripButton2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton2.Click += new System.EventHandler(this.HistoryList_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(90, 20);
            this.toolStripButton3.Text = "Overall Map";
            this.toolStripButton3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(90, 6);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(90, 13);
            this.toolStripLabel1.Text = "Help";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(90, 20);
            this.toolStripButton1.Text = "Configuration";
            this.toolStripButton1.Click += new System.EventHandler(this.ShowConfiguration_Click);
            // 
            // registerToolStripButton2
            // 
            this.registerToolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("registerToolStripButton2.Image")));
            this.registerToolStripButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.registerToolStripButton2.ImageTransparentColor = System.Drawing.Color.White;
            this.registerToolStripButton2.Name = "registerToolStripButton2";
            this.registerToolStripButton2.Size = new System.Drawing.Size(90, 20);
            this.registerToolStripButton2.Text = "Register";
            this.registerToolStripButton2.Click += new System.EventHandler(this.registerToolStripButton2_Click);
            // 
            // aboutToolStripButton2
            // 
            this.aboutToolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripButton2.Image")));
            this.aboutToolStripButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aboutToolStripButton2.ImageTransparentColor = System.Drawing.Color.LavenderBlush;
            this.aboutToolStripButton2.Name = "aboutToolStripButton2";
            this.aboutToolStripButton2.Size = new System.Drawing.Size(90, 20);
            this.aboutToolStripButton2.Text = "About POP";
            this.aboutToolStripButton2.Click += new System.EventHandler(this.aboutToolStripButton2_Click);
            // 
            // menuTab
            // 
            this.menuTab.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.menuTab.Controls.Add(this.projectTab);
            this.menuTab.Controls.Add(this.ViewTab);
            this.menuTab.Controls.Add(this.toolsTab);
            this.menuTab.Controls.Add(this.calibrationTab);
            this.menuTab.Controls.Add(this.windowsTab);
            this.menuTab.Controls.Add(this.exportTab);
            this.menuTab.Controls.Add(this.hideMenu);
            this.menuTab.Dock = System.Windows.Forms.DockStyle.Left;
            this.menuTab.Location = new System.Drawing.Point(0, 0);
            this.menuTab.Multiline = true;
            this.menuTab.Name = "menuTab";
            this.menuTab.SelectedIndex = 0;
            this.menuTab.Size = new System.Drawing.Size(156, 731);
            this.menuTab.TabIndex = 7;
            this.menuTab.SelectedIndexChanged += new System.EventHandler(this.menuTab_SelectedIndexChanged);
            // 
            // WelcomeThread
            // 
            this.WelcomeThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.WelcomeThread_DoWork);
            this.WelcomeThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.WelcomeThread_RunWorkerCompleted);
            // 
            // openLogToolStripButton4
            // 
            this.openLogToolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("openLogToolStripButton4.Image")));
            this.openLogToolStripButton4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.openLogToolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openLogToolStripButton4.Name = "openLogToolStripButton4";
            this.openLogToolStripButton4.Size = new System.Drawing.Size(90, 20);
            this.openLogToolStripButton4.Text = "Open Log";
            this.openLogToolStripButton4.Click += new System.EventHandler(this.openLogToolStripButton4_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 753);
            this.Controls.Add(this.menuTab);
            this.Controls.Add(this.statusStrip1);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome to POP";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Main_Load);
            this.EnabledChanged += new System.EventHandler(this.Main_EnabledChanged);
            this.SizeChanged += new System.EventHandler(this.Main_SizeChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Main_KeyUp);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.exportTab.ResumeLayout(false);
            this.exportTab.PerformLayout();
            this.windowsTab.ResumeLayout(false);
            this.windowsTab.PerformLayout();
            this.toolStrip9.ResumeLayout(false);
            this.toolStrip9.PerformLayout();
            this.calibrationTab.ResumeLayout(false);
            this.calibrationTab.PerformLayout();
            this.toolsTab.ResumeLayout(false);
            this.toolsTab.PerformLayout();
            this.pluginToolStrip.ResumeLayout(false);
            this.pluginToolStrip.PerformLayout();
            this.ViewTab.ResumeLayout(false);
            this.ViewTab.PerformLayout();
            this.projectTab.ResumeLayout(false);
            this.projectTab.PerformLayout();
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip5.PerformLayout();
            this.menuTab.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TabPage hideMenu;
        private System.Windows.Forms.TabPage exportTab;
        private System.Windows.Forms.ToolStrip exportToolStrip;
        private System.Windows.Forms.TabPage windowsTab;
        private System.Windows.Forms.ToolStrip toolStrip9;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripButton openAll;
        private System.Windows.Forms.ToolStripButton closeAll;
        private System.Windows.Forms.ToolStripButton videoView;
        private System.Windows.Forms.ToolStripButton playbackView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton tiledView;
        private System.Windows.Forms.ToolStripButton horizontalView;
        private System.Windows.Forms.ToolStripButton verticalView;
        private System.Windows.Forms.ToolStripButton cascadeView;
        private System.Windows.Forms.TabPage calibrationTab;
        private System.Windows.Forms.ToolStrip calibrateToolStrip;
        private System.Windows.Forms.TabPage toolsTab;
        private System.Windows.Forms.ToolStrip pluginToolStrip;
        private System.Windows.Forms.ToolStripButton syncronizeToolstrip;
        private System.Windows.Forms.ToolStripButton paveCalibrateToolstrip;
        private System.Windows.Forms.TabPage ViewTab;
        private System.Windows.Forms.ToolStrip deviceToolStrip;
        private System.Windows.Forms.TabPage projectTab;
        private System.Windows.Forms.ToolStrip toolStrip5;
        private System.Windows.Forms.ToolStripLabel userToolStripLabel;
        private System.Windows.Forms.ToolStripButton changeUsertoolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripLabel toolStripLabel8;
        private System.Windows.Forms.ToolStripButton openToolStripButton5;
        private System.Windows.Forms.ToolStripButton saveToolStripButton4;
        private System.Windows.Forms.ToolStripButton inforToolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton registerToolStripButton2;
        private System.Windows.Forms.ToolStripButton aboutToolStripButton2;
        private System.Windows.Forms.TabControl menuTab;
        private System.Windows.Forms.ToolStripButton removeToolstoolStripButton4;
        private System.ComponentModel.BackgroundWorker WelcomeThread;
        private System.Windows.Forms.ToolStripButton openLogToolStripButton4;
    }
}
