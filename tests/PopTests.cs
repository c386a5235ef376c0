using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class PopTests
    {
        static POP.Project.Track Open(string project)
        {
            POP.Project.Track track = new POP.Project.Track();
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            track.Open(project, worker);
            return track;
        }

        [Fact]
        public void TrackOpensAProjectFolderWithItsDevicesAndExtraDatabases()
        {
            POP.Project.Track track = Open(Survey.Project());
            Assert.Equal(11, track.SurveyDatabase.OdoDB.Count);
            Assert.Equal(2, track.SurveyDatabase.EventDB.Count);
            Assert.Equal(3, track.SurveyDatabase.RouteDB.Count);
            Assert.NotNull(track.SurveyDatabase.Get("BumpIntegrator"));
            Assert.True(track.SurveyDatabase.Contains("BumpIntegrator"));
            Assert.IsType<POP.Synchronize.Database2>(track.ExtraDatabase("Synchronize"));
            // GPS bounds span the survey's points once every GPS database has been made.
            Assert.True(Core.Devices.GPS.Element.Max.X > Core.Devices.GPS.Element.Min.X);
        }

        [Fact]
        public void SynchronizeLaysPointsAtTheIntervalWithDistanceStaAndIri()
        {
            string project = Survey.Project();
            POP.Project.Track track = Open(project);
            POP.Synchronize.Database2 sync = (POP.Synchronize.Database2)track.ExtraDatabase("Synchronize");
            // SyncIndex ends with a message box, closed here as a user would.
            using (Timer closer = new Timer())
            {
                closer.Interval = 300;
                closer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                        if (form.GetType().Name.Contains("MessageBox")) { form.Close(); break; }
                };
                closer.Start();
                sync.SyncIndex(track.SurveyDatabase, track.ProjectInfo, 20, null);
            }
            Assert.True(sync.IsSync);
            Assert.Equal(5, sync.Count);
            POP.Synchronize.Element2 second = (POP.Synchronize.Element2)sync.Get(1);
            Assert.Equal(0.02, second.Distance, 6);
            Assert.Equal(36.0, second.Speed, 3);
            Assert.Equal("0+020", second.STA);
            // 60 mm over 20 m is 3 m/km, doubled by the lookup table.
            Assert.Equal(6.0, ((POP.Synchronize.Element2)sync.Get(0)).GetValue("BumpIntegrator"), 6);

            sync.Save();
            POP.Project.Track reopened = Open(project);
            Assert.Equal(5, reopened.ExtraDatabase("Synchronize").Count);
        }

        [Fact]
        public void PluginsAreFoundOnlyInAFolderWithAPluginDll()
        {
            string folder = Survey.Folder();
            Plugins.Plugin.FindPlugins(folder);
            Assert.Empty(Plugins.Plugin.AvailablePlugins);
            File.Copy(typeof(SamplePlugin.SamplePlugin).Assembly.Location, Path.Combine(folder, "SamplePlugin.dll"));
            File.WriteAllText(Path.Combine(folder, "broken.dll"), "not an assembly");
            Plugins.Plugin.FindPlugins(folder);
            Assert.Single(Plugins.Plugin.AvailablePlugins);
            Assert.NotNull(Plugins.Plugin.AvailablePlugins.Find("Sample Plugin"));
            Assert.Null(Plugins.Plugin.AvailablePlugins.Find("Other"));
        }

        [Fact]
        public void HistoryListAddsAndRemovesProjects()
        {
            string project = Survey.Project();
            POP.History.Projects.Add(project);
            Assert.Contains(project, POP.History.Projects.List);
            Assert.EndsWith(" ago", POP.History.Projects.LastAccess(project));
            Assert.Equal(11, POP.History.Projects.Track(project, null).SurveyDatabase.OdoDB.Count);
            Assert.True(POP.History.Projects.Remove(project));
            Assert.DoesNotContain(project, POP.History.Projects.List);
            Assert.Equal("Never", POP.History.Projects.LastAccess(project));
            Assert.Null(POP.History.Projects.Track(project, null));
        }

        class Parent : Form, Core.InterfacePopMain
        {
            public int Clicked = -1;
            public Parent() { IsMdiContainer = true; }
            public void EvenClick(Core.Event.Event form, int index) { Clicked = index; }
            public void SetOdoSelectedDistance(double distance) { }
            public void Goto(double distance) { }
            public void Goto(System.Drawing.PointF gpsCoordinate) { }
            public void Goto(long key) { }
        }

        [Fact]
        public void EventListClickReachesTheEventsKey()
        {
            POP.Project.Track track = Open(Survey.Project());
            using (Parent parent = new Parent())
            using (Core.Event.Event list = new Core.Event.Event())
            {
                list.MdiParent = parent;
                list.ShowData(track.SurveyDatabase.EventDB, track.SurveyDatabase.OdoDB, track.SurveyDatabase.RouteDB);
                DataGridView grid = (DataGridView)list.Controls[0];
                Assert.Equal("F5: PotholeBegin", grid[1, 1].Value);
                Assert.Equal("0.070", grid[2, 1].Value);
                typeof(Core.Event.Event).GetMethod("dataGridView1_CellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(list, new object[] { grid, new DataGridViewCellEventArgs(0, 1) });
                Assert.Equal(1, parent.Clicked);
                Assert.Equal(Survey.Start + 7 * Survey.Second, track.SurveyDatabase.EventDB.Get(parent.Clicked).Key);
            }
        }

        [Fact]
        public void ExportWritesTheRowsOfRouteSections()
        {
            POP.Project.Track track = Open(Survey.Project());
            string file = Path.Combine(Survey.Folder(), "events.csv");
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            Core.Event.Database events = track.SurveyDatabase.EventDB;
            try
            {
                Core.Export.WriteFiles.SaveaFile(file, new Label(), worker, "tester", new[] { "FrameKey", "Distance", "STA" },
                    events.ElementExample.ExportHeader(), events.ProcessedExportList(worker, events.TrackExportParameter(track, null), null, file, 0),
                    track.SurveyDatabase.GPSDB, track.SurveyDatabase.OdoDB, track.SurveyDatabase.RouteDB, track.ProjectInfo, false, false);
            }
            catch (System.ComponentModel.Win32Exception) { }
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("No,FrameKey,Distance,STA,Message", lines[0]);
            Assert.Equal(3, lines.Length);
            Assert.Equal("1," + (Survey.Start + 2 * Survey.Second) + ",0.020,0.020,F3: Km 0", lines[1]);
        }
    }
}
