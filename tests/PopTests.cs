/*
 * Drives the POP application end to end through its main window. Each test opens a project built
 * by Survey, invokes by name the private handlers that toolbar clicks would reach, supplies
 * answers for the dialogs those handlers raise, and checks the windows, files and settings that
 * result. The helpers at the top wrap the steps most tests repeat: opening a project and waiting
 * until Main is enabled again, finding the newest child window or a toolbar item, running a
 * synchronize, and exporting a device to CSV. Several checks also read static state such as
 * POP.Configuration.User, POP.History.Projects and the plugin list.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// POP's jobs (../shared/JOBS.md), each from where it starts in Main.
    /// </summary>
    public class PopTests
    {
        /// <summary>
        /// Project → Open with the project chosen in its file dialog.
        /// </summary>
        static POP.Main Open(string project)
        {
            // Tests use the returned Main only once it is enabled again, which marks the end of
            // the opening.
            POP.Main main = new POP.Main();
            main.Open(project);
            Ui.Until(() => main.Enabled);
            return main;
        }

        static POP.Project.Track Track(POP.Main main)
        {
            // The open project lives in Main's private field track.
            return Ui.Get<POP.Project.Track>(main, "track");
        }

        static T Child<T>(POP.Main main) where T : Form
        {
            // When several children of a type are open, such as a second OpenLog, the last one in
            // MdiChildren is taken; Last throws if there is none, and the test fails at that
            // point.
            return main.MdiChildren.OfType<T>().Last();
        }

        static ToolStripItem Button(POP.Main main, string toolStrip, string text)
        {
            // Matches on part of the item's text and takes the first hit; First throws if no item
            // matches.
            return Ui.Get<ToolStrip>(main, toolStrip).Items.Cast<ToolStripItem>().First(item => item.Text.Contains(text));
        }

        /// <summary>
        /// Tools → Syncronize, then its Synchronize button at the interval given.
        /// </summary>
        static POP.Synchronize.SynchronizeForm Synchronize(POP.Main main, string interval)
        {
            Ui.Click(main, "syncronizeToolstrip_Click");
            POP.Synchronize.SynchronizeForm form = Child<POP.Synchronize.SynchronizeForm>(main);
            Ui.Answering(() =>
            {
                Ui.Click(form, "syncButton_Click");
                // syncButton is off while synchronizing, so its coming back on marks the end of
                // the run; the interval is passed in as text, as typed.
                Ui.Until(() => Ui.Get<Button>(form, "syncButton").Enabled);
            }, "OK:" + interval, "OK");
            return form;
        }

        static string Cell(DataGridView grid, string name)
        {
            // Reads a name/value grid: it finds the row whose first cell equals the name and
            // returns that row's second cell as text; Equals also copes with empty cells.
            return grid.Rows.Cast<DataGridViewRow>().First(row => Equals(row.Cells[0].Value, name)).Cells[1].Value.ToString();
        }

        [Fact]
        public void KeyFormStoresTheKeyThatStaysInvalidAndExitQuits()
        {
            using (Core.Security.KeyForm form = new Core.Security.KeyForm(new ArrayList { "Sample Plugin" }))
            {
                // The installation box is already filled in when the form is created, before any
                // key is entered.
                Assert.NotEqual("", Ui.Get<TextBox>(form, "installationTextBox").Text);
                // The key typed in is stored in Core.Configuration.Serial, even though the status
                // then reports it invalid.
                Ui.Get<TextBox>(form, "keyTextBox").Text = "QUJDREVGR0g=";
                Ui.Click(form, "registerButton_Click");
                Assert.Equal("QUJDREVGR0g=", Core.Configuration.Serial);
                string status = Ui.Get<TextBox>(form, "statusTextBox").Text;
                Assert.Contains("Error 1: Invalid Key", status);
                Assert.Contains("Sample Plugin: Not registered", status);
                // IsForceExit stays false until Exit is pressed.
                Assert.False(form.IsForceExit);
                Ui.Click(form, "exitButton_Click");
                Assert.True(form.IsForceExit);
            }
        }

        [Fact]
        public void WelcomeAsksTheNameChangeUserReplacesItAndCancelQuits()
        {
            POP.Main main = new POP.Main();
            // The once-a-minute save timer is started by the welcome; here it ticks at once.
            System.Windows.Forms.Timer autosave = Ui.Get<System.Windows.Forms.Timer>(main, "timer1");
            // The interval is in milliseconds, so at 50 ms a tick arrives soon after the welcome
            // starts the timer.
            autosave.Interval = 50;
            int ticks = 0;
            autosave.Tick += delegate { ticks++; };
            Ui.Answering(() =>
            {
                main.Show();
                // The wait ends once Main is enabled and the name answered in the welcome has
                // reached POP.Configuration.User.
                Ui.Until(() => main.Enabled && POP.Configuration.User == "Tester");
            }, "OK:Tester");
            // Once a name is given, the welcome form is disposed, not just hidden.
            Assert.True(Ui.Get<Form>(main, "welcomeForm").IsDisposed);
            Ui.Until(() => ticks > 0);
            Ui.Answering(() => Ui.Click(main, "GetUserToolStripButton1_Click"), "OK:Other");
            Assert.Equal("Other", POP.Configuration.User);
            // The toolbar label shows the greeting and the name on two lines, joined by CR LF.
            Assert.Equal("Welcome\r\nOther", Ui.Get<ToolStripLabel>(main, "userToolStripLabel").Text);
            // Cancelling Change User keeps the name and POP; cancelling the name at start quits.
            Ui.Answering(() => Ui.Click(main, "GetUserToolStripButton1_Click"), "Cancel");
            Assert.False(main.IsDisposed);
            Assert.Equal("Other", POP.Configuration.User);
            main.Dispose();
            // A new Main is needed because the first one has been disposed; the wait ends only
            // when cancelling its name prompt disposes it.
            POP.Main next = new POP.Main();
            Ui.Answering(() =>
            {
                next.Show();
                Ui.Until(() => next.IsDisposed);
            }, "Cancel");
        }

        [Fact]
        public void OpenShowsTheLogTitlesMainAndRecordsTheProject()
        {
            string project = Survey.Project();
            using (POP.Main main = Open(project))
            {
                // Once trimmed, the title is the project's name, Test.
                Assert.Equal("Test", main.Text.Trim());
                // The open log's first control holds the lines written during opening, including
                // one for the odometer file.
                Assert.Contains("Opening Odometer. (OdometerInfo.odo)", Child<Core.Project.OpenLog>(main).Controls[0].Text);
                Assert.Contains(project, POP.History.Projects.List);
                // This project's odometer database holds 11 records.
                Assert.Equal(11, Track(main).SurveyDatabase.OdoDB.Count);
            }

            // A project that fails to open says so and leaves no project behind.
            File.WriteAllText(project, File.ReadAllText(project).Replace("#Count=1", "#Count=one"));
            using (POP.Main main = new POP.Main())
            {
                string shown = null;
                Ui.Answering(() =>
                {
                    main.Open(project);
                    // The wait ends only when Main is enabled again and the message box text has
                    // been captured.
                    Ui.Until(() => main.Enabled && shown != null);
                }, (Action<Form>)(form =>
                {
                    // Mono's message box keeps its text in a field of its own.
                    shown = string.Join(" ", form.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Select(field => field.GetValue(form)));
                    form.Close();
                }));
                Assert.Contains("Open failed", shown);
                // After the failure the track reports no project, and the device toolbar has no
                // buttons.
                Assert.False(Track(main).Exist);
                Assert.Empty(Ui.Get<ToolStrip>(main, "deviceToolStrip").Items);
            }
        }

        [Fact]
        public void OpenLogShowsTheOpeningAgain()
        {
            using (POP.Main main = Open(Survey.Project()))
            {
                // After the first log is closed, asking for it again opens a new log that again
                // holds the opening, through its Finish Opening line.
                Child<Core.Project.OpenLog>(main).Close();
                Ui.Click(main, "openLogToolStripButton4_Click");
                Assert.Contains("Finish Opening Test", Child<Core.Project.OpenLog>(main).Controls[0].Text);
            }
        }

        [Fact]
        public void SaveWritesTheSynchronizeFileAsItWasSynchronized()
        {
            string project = Survey.Project();
            // The synchronize index sits in the project's folder and is named after the project's
            // date-time prefix and name.
            string index = Path.Combine(Path.GetDirectoryName(project), "2024-03-05 10h30m00s Test ProjectIndexSyncInfo.index");
            using (POP.Main main = Open(project))
                Synchronize(main, "20");
            string[] synchronized = File.ReadAllLines(index);
            using (POP.Main main = Open(project))
            {
                // The index is deleted after the project is open, so Save has to rebuild it from
                // the loaded synchronization; the lines must match the earlier ones exactly.
                File.Delete(index);
                Ui.Click(main, "saveStripButton1_Click");
                Assert.Equal(synchronized, File.ReadAllLines(index));
            }
            // A file of another version opens as not synchronized.
            File.WriteAllText(index, File.ReadAllText(index).Replace("#FileVersion=2.8", "#FileVersion=2.7"));
            // With version 2.7 in the header instead of 2.8, the synchronize database opens with
            // IsSync false.
            using (POP.Main main = Open(project))
                Assert.False(((POP.Synchronize.Database2)Track(main).ExtraDatabase("Synchronize")).IsSync);
        }

        static string Information(string project)
        {
            // Main is disposed before the caller gets the text, so only the returned string
            // outlives it.
            using (POP.Main main = Open(project))
            {
                Ui.Click(main, "inforToolStripButton3_Click");
                // The window fills itself when it loads, which Main being on screen would start.
                POP.Project.ProjectInfoForm info = Child<POP.Project.ProjectInfoForm>(main);
                Ui.Click(info, "ProjectInfoForm_Load");
                return Ui.Get<TextBox>(info, "textBox1").Text;
            }
        }

        [Fact]
        public void InformationShowsTheProject()
        {
            // The information text begins with the project name line, tab-separated.
            Assert.StartsWith("Project Name:\tTest", Information(Survey.Project()));
            // An ARRB project's survey date and time start its file name.
            string arrb = Path.Combine(Survey.Folder(), "2024-03-05 10h30m00s Test.ref");
            File.WriteAllText(arrb, "UniqueKey,PrimaryKey,Route\r\n1," + Survey.Start + ",R001*0+000*1+000*Road 1*L1\r\n");
            // The survey date appears quoted after the tab, in the long date form of the current
            // culture.
            Assert.Contains("Survey Date:\t\"" + new DateTime(2024, 3, 5).ToLongDateString() + "\"", Information(arrb));
        }

        [Fact]
        public void HistoryListAddsAndRemovesProjects()
        {
            string project = Survey.Project();
            // Add records an access time that reads as a span ending in " ago"; after Remove it
            // reads Never, and Track returns null for the path.
            POP.History.Projects.Add(project);
            Assert.Contains(project, POP.History.Projects.List);
            Assert.EndsWith(" ago", POP.History.Projects.LastAccess(project));
            // With null as its second argument, Track still loads the project and its 11 odometer
            // records.
            Assert.Equal(11, POP.History.Projects.Track(project, null).SurveyDatabase.OdoDB.Count);
            Assert.True(POP.History.Projects.Remove(project));
            Assert.DoesNotContain(project, POP.History.Projects.List);
            Assert.Equal("Never", POP.History.Projects.LastAccess(project));
            Assert.Null(POP.History.Projects.Track(project, null));
        }

        [Fact]
        public void ConfigurationEditorWritesCoreConfig()
        {
            using (POP.Main main = new POP.Main())
            {
                // The editor's first control is a grid of name/value rows. The test edits the
                // MajorDrive value to D through the editing control, as typing would, and then
                // closes the editor.
                Ui.Answering(() => Ui.Click(main, "ShowConfiguration_Click"), (Action<Form>)(form =>
                {
                    DataGridView grid = (DataGridView)form.Controls[0];
                    grid.CurrentCell = grid[1, grid.Rows.Cast<DataGridViewRow>().First(row => Equals(row.Cells[0].Value, "MajorDrive")).Index];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "D";
                    grid.EndEdit();
                    form.Close();
                }));
            }
            // The edit lands in CORE.config under Settings.Folder with '$' as the separator, the
            // same layout the settings-file test above uses.
            Assert.Contains("MajorDrive$D", File.ReadAllLines(Path.Combine(Settings.Folder, "CORE.config")));
        }

        [Fact]
        public void RegisterShowsTheKeyStatusAndAboutTheVersions()
        {
            using (POP.Main main = new POP.Main())
            {
                Ui.Click(main, "registerToolStripButton2_Click");
                // The key form opened from the toolbar shows the stored key's status, which here
                // reads Invalid Key.
                Assert.Contains("Invalid Key", Ui.Get<TextBox>(Child<Core.Security.KeyForm>(main), "statusTextBox").Text);
                Ui.Click(main, "aboutToolStripButton2_Click");
                // About reuses the welcome form; its text box lists each part with its version on
                // a line of its own.
                string about = Ui.Get<TextBox>(Child<POP.WelcomeForm>(main), "textBox1").Text;
                Assert.Contains(" POP 1.0\r\n Core 1.0\r\n", about);
            }
        }

        [Fact]
        public void EveryPlaybackWindowFollowsThePosition()
        {
            using (POP.Main main = Open(Survey.Project(true)))
            {
                Ui.Click(main, "allFormsToolStripButton1_Click");
                int devices = Ui.Get<ToolStrip>(main, "deviceToolStrip").Items.Count;
                // The wait counts MDI children until there is one more than the device buttons.
                Ui.Until(() => main.MdiChildren.Length == devices + 1);
                // The workers that opened them leave the Help tab's heading in place.
                Ui.Until(() => main.Enabled);
                Assert.True(Ui.Get<ToolStripLabel>(main, "toolStripLabel1").Available);
                Core.Devices.Camera.View camera = Child<Core.Devices.Camera.View>(main);
                DataGridView current = (DataGridView)Child<POP.CurrentForm>(main).Controls[0];
                // A new camera window shows its current frame, the first.
                Assert.Equal(0, Ui.Get<HScrollBar>(camera, "hScrollBar1").Value);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)Ui.Get<PictureBox>(camera, "pictureBox1").Image).GetPixel(4, 3).ToArgb());

                // Clicking the event at 2 s, the last frame's key, moves every window there.
                Core.Event.Event events = Child<Core.Event.Event>(main);
                // The event grid's click handler is invoked with row 0 and a null sender.
                events.GetType().GetMethod("dataGridView1_CellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(events, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
                Assert.Equal(2, Ui.Get<HScrollBar>(camera, "hScrollBar1").Value);
                Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)Ui.Get<PictureBox>(camera, "pictureBox1").Image).GetPixel(4, 3).ToArgb());
                // At the survey's 10 m/s (36 km/h, as the synchronize test finds), 2 s is 20 m,
                // shown as 0.020 km and station 0+020.
                Assert.Equal("0.020", Cell(current, "Distance"));
                Assert.Equal("0+020", Cell(current, "STA"));
                // The GPS track, north to south, fits the height of its map.
                object map = Ui.Get<object>(Child<Core.Devices.GPS.POP.View>(main), "map");
                // A local function that looks up AbMap's private instance fields by name, used on
                // the GPS view's map object.
                System.Reflection.FieldInfo field(string name) => typeof(Core.Devices.GPS.AbMap).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Bitmap background = (Bitmap)field("background").GetValue(map);
                PointF[] track = ((ArrayList)field("backgroundPoint").GetValue(map)).Cast<PointF>().ToArray();
                Assert.True(track.Max(point => point.Y) - track.Min(point => point.Y) <= background.Height, "track higher than " + background.Size);

                // At the end of the survey the last route section holds the position.
                main.Goto(Survey.Start + 10 * Survey.Second);
                Assert.Equal("Road 3", Cell(current, "RouteID"));
                Assert.Equal("5+010", Cell(current, "STA"));
            }

            // Without odometer data the profile graph follows the position by its key.
            string project = Survey.Project(true);
            File.Delete(Path.Combine(Path.GetDirectoryName(project), "OdometerInfo.odo"));
            using (POP.Main main = Open(project))
            {
                // Only the Longitudinal window is opened, and Goto to 2 s after the start must
                // complete without throwing.
                Ui.Click(main, "deviceToolStripButton_Click", Button(main, "deviceToolStrip", "Longitudinal"));
                Ui.Until(() => main.MdiChildren.OfType<Drawing.GraphView>().Any());
                main.Goto(Survey.Start + 2 * Survey.Second);
            }
        }

        [Fact]
        public void PavementAndProfileCalibrationAreSet()
        {
            string project = Survey.Project(true);
            using (POP.Main main = Open(project))
            {
                Ui.Click(main, "calibrate_Click", Button(main, "calibrateToolStrip", "Pavement"));
                Ui.Until(() => main.MdiChildren.OfType<Core.Devices.Camera.PavementCalibrateForm>().Any());
                Core.Devices.Camera.PavementCalibrateForm pavement = Child<Core.Devices.Camera.PavementCalibrateForm>(main);
                // pictureBoxSender is set by hand to the first box before the rotate menu item is
                // invoked.
                pavement.GetType().GetField("pictureBoxSender", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(pavement, Ui.Get<PictureBox[]>(pavement, "pictureBox")[0]);
                Ui.Click(pavement, "rotateRightToolStripMenuItem_Click");
                // Frame after frame shows turned as set, in the box the turn gave.
                PictureBox box = Ui.Get<PictureBox[]>(pavement, "pictureBox")[0];
                Size turned = box.Size;
                // A 90° turn swaps the box's sides, so the box ends up taller than it is wide.
                Assert.True(turned.Height > turned.Width);
                // Frames 1 and 2 are chosen in turn, and each must keep the turned box and fill it
                // with an image of the same size.
                for (int frame = 1; frame <= 2; frame++)
                {
                    Ui.Get<NumericUpDown>(pavement, "numericUpDown1").Value = frame;
                    Assert.Equal(turned, box.Size);
                    Assert.Equal(turned, box.Image.Size);
                }
                Ui.Click(pavement, "set_Click", Ui.Get<Button>(pavement, "button1"));
                // The saved line begins "Left=", so Substring(5) leaves the element text to parse;
                // its last part must be the size {Width=3, Height=2}.
                string saved = File.ReadAllText(Path.Combine(Path.GetDirectoryName(project), "2024-03-05 10h30m00s Test PavementCalibration.txt")).Trim();
                Assert.Equal(RotateFlipType.Rotate90FlipNone, new Core.Devices.Camera.PavementCalibration.Element(saved.Substring(5)).Rotate);
                Assert.EndsWith(":{Width=3, Height=2}", saved);
                // The first pavement database picks up the new rotation without the project being
                // reopened.
                Assert.Equal(RotateFlipType.Rotate90FlipNone, Core.Devices.Camera.Database.PavementDatabases[0].Calibration.Rotate);

                Ui.Click(main, "calibrate_Click", Button(main, "calibrateToolStrip", "Longitudinal"));
                Ui.Until(() => main.MdiChildren.OfType<Core.LongitudinalProfile.Calibration>().Any());
                // Setting 1.5 updates both the shared setting and the open project's profile
                // database. It is set back to 0 afterwards because the static setting outlives
                // this Main.
                Ui.Get<NumericUpDown>(Child<Core.LongitudinalProfile.Calibration>(main), "offsetNumericUpDown").Value = 1.5m;
                Assert.Equal(1.5, Core.LongitudinalProfile.Configuration.JointOffset);
                Assert.Equal(1.5, ((Core.LongitudinalProfile.Database)Track(main).SurveyDatabase.Get("LongitudinalProfile")).JointOffset);
                Ui.Get<NumericUpDown>(Child<Core.LongitudinalProfile.Calibration>(main), "offsetNumericUpDown").Value = 0;
            }

            // With a right camera cropped from its top and a left one cropped from its middle,
            // the right box stands lower by the left crop's top, so the crops line up.
            string folder = Path.GetDirectoryName(project);
            // A three-frame 8x6 video and a copy of the left camera's text file make up a second,
            // right pavement camera.
            Avi.Write(Path.Combine(folder, "Test Pavement Right.avi"), 8, 6, new[] { Color.Red, Color.Green, Color.Blue });
            File.Copy(Path.Combine(folder, "Test Pavement Left.txt"), Path.Combine(folder, "Test Pavement Right.txt"));
            // The left crop starts at Y=0.5 and covers half the height, while the right crop
            // covers the whole frame.
            File.WriteAllText(Path.Combine(folder, "2024-03-05 10h30m00s Test PavementCalibration.txt"),
                "Left=Left:RotateNoneFlipNone:{X=0,Y=0.5,Width=1,Height=0.5}:{Width=2, Height=3}\r\nRight=Right:RotateNoneFlipNone:{X=0,Y=0,Width=1,Height=1}:{Width=2, Height=3}\r\n");
            using (POP.Main main = Open(project))
            {
                Ui.Click(main, "calibrate_Click", Button(main, "calibrateToolStrip", "Pavement"));
                Ui.Until(() => main.MdiChildren.OfType<Core.Devices.Camera.PavementCalibrateForm>().Any());
                PictureBox[] boxes = Ui.Get<PictureBox[]>(Child<Core.Devices.Camera.PavementCalibrateForm>(main), "pictureBox");
                // The gap between the boxes' tops is half the left box's height, which matches the
                // left crop's start at 0.5.
                Assert.Equal(boxes[0].Height / 2, boxes[1].Top - boxes[0].Top);
            }
        }

        static string[] Export(POP.Main main, string device, bool allSections, params object[] answers)
        {
            // The CSV goes into Survey.Folder() under the device's name; once the export button is
            // enabled again, the file is complete and is read whole.
            string file = Path.Combine(Survey.Folder(), device + ".csv");
            Ui.Answering(() => Ui.Click(main, "exportToolStripButton_Click", Button(main, "exportToolStrip", device)), answers);
            Core.Export.View view = Child<Core.Export.View>(main);
            Ui.Get<TextBox>(view, "filenameTextBox").Text = file;
            Ui.Get<CheckBox>(view, "allSectionsCheckBox").Checked = allSections;
            Ui.Click(view, "exportButton_Click");
            Ui.Until(() => Ui.Get<Button>(view, "exportButton").Enabled);
            return File.ReadAllLines(file);
        }

        [Fact]
        public void GpsAndFaultingExportsWriteTheirRows()
        {
            using (POP.Main main = Open(Survey.Project(true)))
            {
                string[] gps = Export(main, "GPS", true);
                // Lines before the header are skipped; the header is the first line that starts
                // with "No,".
                int header = Array.FindIndex(gps, line => line.StartsWith("No,"));
                Assert.StartsWith("No,FrameKey,Link_ID,Distance,STA,Lane,SurveyDate,Latitude,Longitude,", gps[header]);
                // 11 data rows follow the header, one per GPS record.
                Assert.Equal(11, gps.Length - header - 1);
                // The last record has its own position and belongs to the last route section.
                Assert.StartsWith("11," + (Survey.Start + 10 * Survey.Second) + ",R003,0.100,5.010,1,2024-03-05 10h30m00s,13.735167,100.509463,", gps.Last());

                // The joint rated on the last pavement frame, halfway down its 3 m, lies at 21.5 m:
                // the profile averages 1.4 mm over the 0.45 m before it and 3 mm after.
                string[] faulting = Export(main, "Faulting", true, (Action<Form>)(form =>
                {
                    // The faulting settings get a distance of 0 before OK is pressed.
                    Ui.Get<NumericUpDown>(form, "distanceNumericUpDown").Value = 0;
                    Ui.Get<Button>(form, "okButton").PerformClick();
                }));
                // The row ends with the 1.4 and 3 from the comment above and their difference, 3 −
                // 1.4 = 1.6.
                Assert.EndsWith("1.4,3,1.6", faulting.Last());
                // Exactly one row is numbered 1.
                Assert.Single(faulting, line => line.StartsWith("1,"));

                // Cancelling the image export's settings leaves it without any.
                Ui.Answering(() => Ui.Click(main, "exportToolStripButton_Click", Button(main, "exportToolStrip", "Pavement")), "Cancel");
                Assert.Equal("No Parameter Setting.", Ui.Get<TextBox>(Child<Core.Export.View>(main), "parameterTextBox").Text);
            }
        }

        [Fact]
        public void TiledFitsTheCameraWindowsInsideAtTheirAspect()
        {
            using (POP.Main main = Open(Survey.Project(true)))
            {
                // The video and event windows are opened before tiling, so both take part in the
                // layout.
                Ui.Click(main, "videoFormToolStripButton_Click");
                Ui.Until(() => main.MdiChildren.OfType<Core.Devices.Camera.View>().Any());
                Ui.Click(main, "deviceToolStripButton_Click", Button(main, "deviceToolStrip", "Event"));
                Ui.Until(() => main.MdiChildren.OfType<Core.Event.Event>().Any());
                Ui.Click(main, "tiledView_Click");
                // Main holds a single MdiClient, and every child's bounds must lie inside its
                // client area.
                Rectangle area = main.Controls.OfType<MdiClient>().Single().ClientRectangle;
                foreach (Form form in main.MdiChildren)
                    Assert.True(area.Contains(form.Bounds), form.Text + " " + form.Bounds + " outside " + area);
                Form camera = Child<Core.Devices.Camera.View>(main);
                // The camera's client area keeps the 8:6 frame ratio, compared to one decimal
                // place.
                Assert.Equal(8.0 / 6.0, (double)camera.ClientSize.Width / camera.ClientSize.Height, 1);
                // The other windows keep clear of the camera.
                Assert.False(camera.Bounds.IntersectsWith(Child<Core.Event.Event>(main).Bounds), camera.Bounds + " under " + Child<Core.Event.Event>(main).Bounds);
            }
        }

        [Fact]
        public void SynchronizeLaysPointsWithIriAndExportsTheCalibration()
        {
            using (POP.Main main = Open(Survey.Project(true)))
            {
                // An interval of 0 m lays no points and says so.
                Assert.StartsWith("Synchronize failed", Ui.Get<TextBox>(Synchronize(main, "0"), "textBox1").Text);
                Synchronize(main, "10");
                POP.Synchronize.Database2 sync = (POP.Synchronize.Database2)Track(main).ExtraDatabase("Synchronize");
                // Points every 10 m over the 100 m survey give 11, at 0, 10, …, 100 m.
                Assert.Equal(11, sync.Count);
                POP.Synchronize.Element2 second = (POP.Synchronize.Element2)sync.Get(1);
                // The second point lies 0.01 km along; with one GPS record per second over 10 m,
                // its speed is 10 m/s, or 36 km/h.
                Assert.Equal(0.01, second.Distance, 6);
                Assert.Equal(36.0, second.Speed, 3);
                Assert.Equal("0+010", second.STA);
                // 30 mm over 10 m is 3 m/km, doubled by the lookup table.
                Assert.Equal(6.0, ((POP.Synchronize.Element2)sync.Get(0)).GetValue("BumpIntegrator"), 6);
                // The IRI column shares the BumpIntegrator device's name: the device column keeps
                // its record index, and the last point, with no interval after it, has no IRI.
                POP.Synchronize.Element2 last = (POP.Synchronize.Element2)sync.Get(10);
                Assert.Equal(10, last.GetIndex("BumpIntegrator"));
                Assert.Equal(0.0, last.GetValue("BumpIntegrator"));
                // The point at 6 s takes the nearest event, the one at 7 s.
                Assert.Equal(1, ((POP.Synchronize.Element2)sync.Get(6)).GetIndex("Event"));
                // Devices the project opened header-only are searched too.
                Assert.Equal(50, ((POP.Synchronize.Element2)sync.Get(2)).GetIndex("LongitudinalProfile"));

                // After synchronizing, the IRI graph window is open, and its export writes one row
                // per route section.
                POP.Devices.IRI.Graph graph = Child<POP.Devices.IRI.Graph>(main);
                Ui.Click(graph, "exportToolStripMenuItem_Click");
                Ui.Click(Child<POP.Devices.IRI.ExportCalibration>(main), "exportButton_Click");
                string[] rows = File.ReadAllLines(Track(main).ProjectInfo.ExportIRICalibrationCSV);
                // Length = end − begin, for example 0.090 − 0.050 = 0.040 km for R002; 3.000 is
                // the raw 3 m/km, without the table's doubling.
                Assert.Equal(new[] { "Link_ID,Name,Begin (km),End (km),Length (km),Speed (km/h),Bump Rate (m/km)",
                    "R001,Road 1,0.000,0.050,0.050,36.00,3.000", "R002,Road 2,0.050,0.090,0.040,36.00,3.000",
                    "R003,Road 3,0.090,0.100,0.010,36.00,3.000" }, rows);
            }
        }

        [Fact]
        public void PluginsAreFoundStartBehindTheKeyAndAreRemoved()
        {
            string folder = Survey.Folder();
            // A folder with no plugins in it leaves the list empty.
            Plugins.Plugin.FindPlugins(folder);
            Assert.Empty(Plugins.Plugin.AvailablePlugins);
            string dll = Path.Combine(folder, "SamplePlugin.dll");
            // The sample plugin's own assembly is copied in next to a file that is not an
            // assembly, and only the real one is listed.
            File.Copy(typeof(SamplePlugin.SamplePlugin).Assembly.Location, dll);
            File.WriteAllText(Path.Combine(folder, "broken.dll"), "not an assembly");
            Plugins.Plugin.FindPlugins(folder);
            Assert.Single(Plugins.Plugin.AvailablePlugins);

            using (POP.Main main = Open(Survey.Project()))
            {
                // Opening the plugin from its tool button first asks for a key. With the key
                // invalid, only the key form opens, and no window titled Sample Plugin appears.
                Ui.Answering(() => Ui.Click(main, "pluginToolsToolStripButton_Click", new ToolStripButton("Sample Plugin")), "OK");
                Assert.Single(main.MdiChildren.OfType<Core.Security.KeyForm>());
                Assert.DoesNotContain(main.MdiChildren, form => form.Text == "Sample Plugin");

                // Removing the only listed plugin, confirmed with Yes, deletes its dll and clears
                // the plugin list, as checked after Main is disposed.
                Ui.Click(main, "removeToolstoolStripButton4_Click");
                POP.RemoveTools.RemoveList remove = Child<POP.RemoveTools.RemoveList>(main);
                Ui.Get<ListBox>(remove, "listBox1").SelectedIndex = 0;
                Ui.Answering(() => Ui.Click(remove, "removeButton_Click"), "Yes");
            }
            Assert.False(File.Exists(dll));
            Assert.Empty(Plugins.Plugin.AvailablePlugins);
        }

        [Fact]
        public void UninstallHelperAsksWindowsInstallerToRemoveTheProduct()
        {
            // The helper starts <System folder>/msiexec.exe, which is /msiexec.exe under Mono.
            string msiexec = Environment.GetFolderPath(Environment.SpecialFolder.System) + "/msiexec.exe";
            // placed records whether the test put msiexec.exe there itself, so the finally block
            // removes only its own copy.
            bool placed = !File.Exists(msiexec);
            if (placed) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "msiexec.exe"), msiexec);
            try
            {
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConsoleApplication1.exe") + "\" \"/u={1234-ABCD}\"");
                // Standard output can only be redirected when UseShellExecute is false.
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                // The expected output shows that /u={id} reaches msiexec as /x {id}.
                using (Process helper = Process.Start(start))
                    Assert.Equal("msiexec: /x {1234-ABCD} - remove product {1234-ABCD}", helper.StandardOutput.ReadToEnd().Trim());
            }
            finally
            {
                if (placed) File.Delete(msiexec);
            }
        }
    }
}
