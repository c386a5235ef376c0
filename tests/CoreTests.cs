using System;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests of Core's databases, devices and helpers, each working on files written into a fresh
    /// survey folder.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// The odometer file is always taken from OdometerInfo.odo beside the project file, so each
        /// test reads the survey its project belongs to.
        /// </summary>
        static Core.Devices.Odometer.Database Odometer(string project)
        {
            Core.Devices.Odometer.Database odo = new Core.Devices.Odometer.Database();
            odo.Open(Path.Combine(Path.GetDirectoryName(project), "OdometerInfo.odo"), null, null);
            return odo;
        }

        [Fact]
        public void RosyDatabaseSavedAndReopenedKeepsRecordsAndProperties()
        {
            string file = Path.Combine(Survey.Folder(), "a.evt");
            Core.Event.Database events = new Core.Event.Database();
            events.New(file);
            events.AddProperties("Remark", "a=b");
            // Keys are given as Survey.Start plus multiples of Survey.Second, so the records below
            // sit 0 s and 1 s into the survey.
            events.Add(new Core.Event.Element(Survey.Start, System.Windows.Forms.Keys.F3, "Km 0"));
            events.Add(new Core.Event.Element(Survey.Start + Survey.Second, System.Windows.Forms.Keys.F5, "Pothole"));
            Assert.True(events.Save());

            Core.Event.Database reopened = new Core.Event.Database();
            Assert.True(reopened.Open(file, null, null));
            Assert.Equal(2, reopened.Count);
            Assert.Equal("a=b", reopened.GetProperties("Remark"));
            Assert.Equal(Survey.Start + Survey.Second, reopened.Get(1).Key);
            // EventMessage joins the key's name and the text with a colon and a space.
            Assert.Equal("F5: Pothole", ((Core.Event.Element)reopened.Get(1)).EventMessage);
            // A key after the last is inserted at the end; a key that is not there is not found.
            reopened.InsertSort(new Core.Event.Element(Survey.Start + 5 * Survey.Second, System.Windows.Forms.Keys.F6, "End"));
            // Records now sit at 0, 1 and 5 s.
            Assert.Equal(Survey.Start + 5 * Survey.Second, reopened.Get(2).Key);
            // A key just before a record goes before it.
            reopened.InsertSort(new Core.Event.Element(Survey.Start + Survey.Second * 9 / 10, System.Windows.Forms.Keys.F6, "Near"));
            // Nine tenths of a second falls between the records at 0 s and 1 s, so it takes index
            // 1 and pushes the 1 s record to index 2.
            Assert.Equal(Survey.Start + Survey.Second * 9 / 10, reopened.Get(1).Key);
            // Get2 looks up an exact key: 4 s lies between the records at 1 s and 5 s and gives
            // null.
            Assert.Null(reopened.Get2(Survey.Start + 4 * Survey.Second));

            // The initial value is read and written back.
            File.WriteAllText(file, File.ReadAllText(file).Replace("#InitValue=null", "#InitValue=" + Survey.Start + "|F2: Start"));
            reopened = new Core.Event.Database();
            reopened.Open(file, null, null);
            // A property change is made so that Save rewrites the file, which shows the initial
            // value survives being read and written back.
            reopened.AddProperties("Remark", "c");
            Assert.True(reopened.Save());
            Assert.Contains("#InitValue=" + Survey.Start + "|F2: Start", File.ReadAllText(file));

            // A save that cannot write says so and leaves the changes unsaved.
            reopened.New(Path.Combine(file, "missing", "a.evt"));
            Assert.False(reopened.Save());
            Assert.True(reopened.IsEdited);

            // An empty file opens as an empty database.
            string empty = Path.Combine(Survey.Folder(), "empty.evt");
            File.WriteAllText(empty, "");
            Core.Event.Database none = new Core.Event.Database();
            none.Open(empty, null, null);
            // No header and no lines still opens, with a count of 0.
            Assert.Equal(0, none.Count);
        }

        [Fact]
        public void KeyLookupFindsEveryRecordFromTheFirstToTheLast()
        {
            Core.Devices.Odometer.Database odo = Odometer(Survey.Project());
            // FindIndex gives the last record at or before the key: a third of a second in still
            // maps to record 0, and exact keys map to their own index.
            Assert.Equal(0, odo.FindIndex(Survey.Start, 0));
            Assert.Equal(0, odo.FindIndex(Survey.Start + Survey.Second / 3, 0));
            Assert.Equal(3, odo.FindIndex(Survey.Start + 3 * Survey.Second, 0));
            Assert.Equal(10, odo.FindIndex(Survey.Start + 10 * Survey.Second, 0));
            // A key before the first record gives -1.
            Assert.Equal(-1, odo.FindIndex(Survey.Start - 1, 0));
            // A key past the last record gives -2, even one unit past, so callers can tell the two
            // ends apart.
            Assert.Equal(-2, odo.FindIndex(Survey.Start + 10 * Survey.Second + 1, 0));
            // Looking up the last key must return the last record, not run off the end.
            Assert.Equal(Survey.Start + 10 * Survey.Second, odo.Get(Survey.Start + 10 * Survey.Second).Key);
        }

        [Fact]
        public void LastRouteSectionHoldsTheKeysAfterItsStart()
        {
            string project = Survey.Project();
            Core.Route.Database route = new Core.Route.Database();
            route.Open(Path.Combine(Path.GetDirectoryName(project), "RouteInfo.ref"), null, null);
            Core.Devices.Odometer.Database odo = Odometer(project);
            // The last key, 10 s, falls in the third section, index 2.
            Assert.Equal(2, route.FindLowerIndex(Survey.Start + 10 * Survey.Second));
            Assert.Equal("R003", ((Core.Route.Element)route.GetUpperBound(Survey.Start + 9 * Survey.Second)).ID);
            // The station at the last record of the last section is 5.01, compared to six places.
            Assert.Equal(5.01, route.GetSTA(odo, Survey.Start + 10 * Survey.Second), 6);

            // A section whose stations fall from its begin holds the stations below it.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(project), "RouteInfo.ref"), File.ReadAllText(Path.Combine(Path.GetDirectoryName(project), "RouteInfo.ref"))
                .Replace("R003$Road 3$1$5$5.01", "R003$Road 3$1$5$4.99"));
            route = new Core.Route.Database();
            route.Open(Path.Combine(Path.GetDirectoryName(project), "RouteInfo.ref"), null, null);
            // With the section's last field lowered, a station of 4.995 still resolves to the
            // third section.
            Assert.Equal(2, route.FindIndex(4.995, odo));
        }

        [Fact]
        public void OdometerSpeedAtBothEnds()
        {
            Core.Devices.Odometer.Database odo = Odometer(Survey.Project());
            int begin = 0;
            // At the last record there is no record after it; 0.1 km at 10 s is 0.01 km each
            // second, which is 36 km/h.
            Assert.Equal(36.0, odo.GetSpeed(Survey.Start + 10 * Survey.Second, ref begin), 3);
            // begin is passed by ref and GetSpeed may move it, so it is reset before the next
            // call.
            begin = 0;
            // A key a second before the first record still gives the speed of the first interval.
            Assert.Equal(36.0, odo.GetSpeed(Survey.Start - Survey.Second, ref begin), 3);
            Assert.Equal(0.1, odo.GetDistance(Survey.Start + 10 * Survey.Second), 6);
            // The last route section runs to the last record.
            Core.Route.Database route = new Core.Route.Database();
            route.Open(Path.Combine(Path.GetDirectoryName(Survey.Project()), "RouteInfo.ref"), null, null);
            Assert.Equal(36.0, odo.GetSpeedAvg(route, 2), 3);
        }

        [Fact]
        public void GpsReadsInAnyCultureAndPlacesPointsBeforeTheFirstFix()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // A German culture writes decimals with a comma, while NMEA sentences always use a
            // point, so parsing must not follow the thread culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // A sentence of another kind has no fix; the position before the first fix is
                // the first fix itself.
                string file = Path.Combine(Survey.Folder(), "GPSInfo.gps");
                Survey.Rosy(file, "gps", new string[0], new[] { Survey.Start + "|$GPGSA,A,3,04,05,,,,,,,,,,,2.5,1.3,2.1*39",
                    Survey.Start + Survey.Second + "|$GPGGA,033001.00,1344.1000,N,10030.0000,E,1,08,0.9,5.0,M,-27.0,M,,*47",
                    Survey.Start + 2 * Survey.Second + "|$GPGGA,033002.00,1344.1600,N,10030.0600,E,1,08,0.9,5.0,M,-27.0,M,,*47",
                    Survey.Start + 3 * Survey.Second + "|$GPGGA,033003.00,1344.2200,N,10030.0600,E,1,08,0.9,5.0,M,-27.0,M,,*47" });
                Core.Devices.GPS.Database gps = new Core.Devices.GPS.Database();
                Assert.True(gps.Open(file, null, null));
                // The GSA sentence still counts as a record although it carries no position.
                Assert.Equal(4, gps.Count);
                double lat, lon, azi;
                gps.GetGPSPositiion(Survey.Start, out lat, out lon, out azi);
                // In NMEA's ddmm.mmmm form, 1344.1000 is 13 degrees 44.1 minutes, 13.735, and
                // 10030.0000 is 100 degrees 30 minutes, 100.5.
                Assert.Equal(13.735, lat, 4);
                Assert.Equal(100.5, lon, 4);
                // The angle of the records around the third: 0.002 degrees up over 0.001 across.
                Assert.Equal(System.Math.Atan(2), gps.GetAngleRediant(2), 6);
                // The first record has no fix before it, so no angle.
                Assert.Equal(0, gps.GetAngleRediant(0));
            }
            finally
            {
                // Restored in finally so a failed assertion does not leave the German culture for
                // the tests that follow.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GyroscopeStepsAndDistressBoxesKeepTheirValues()
        {
            // A counter that rose by 2000 us is a 2 ms step.
            string file = Path.Combine(Survey.Folder(), "GyroscopeInfo.gyro");
            Survey.Rosy(file, "gyro", new string[0], new[] { Survey.Start + "|0$0$0$0$10$0$0$0$0$1000$", Survey.Start + Survey.Second + "|0$0$0$0$10$0$0$0$0$3000$" });
            Core.Devices.Gyroscope.Database gyro = new Core.Devices.Gyroscope.Database();
            gyro.Open(file, null, null);
            Assert.Equal(0.002, gyro.GetTimeDiff(1), 9);
            Assert.NotNull(gyro.ElementExample);

            // A box written under a decimal comma reads back the same corners.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Core.Distress.Type joint = new Core.Distress.Type("Joint", "area", "area", System.Drawing.Color.Red, true);
                Core.Distress.Box box = new Core.Distress.Box("tester", joint, new System.Drawing.RectangleF(0.25f, 0.5f, 0.5f, 0.25f));
                // The box is written to its string form and parsed back; both directions must
                // agree on the decimal separator or the corners shift.
                Assert.Equal(box.RectangleBound, new Core.Distress.Box(box.String()).RectangleBound);
                // Equals(null) must return false rather than throw.
                Assert.False(joint.Equals(null));
                // A Joint with another colour and flag is found in a set holding the red one, so
                // Equals and GetHashCode must both ignore those two fields.
                Assert.Contains(new Core.Distress.Type("Joint", "area", "area", System.Drawing.Color.Blue, false), new System.Collections.Generic.HashSet<Core.Distress.Type> { joint });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // A profile record read from an empty message still composes and has a maximum.
            Core.LongitudinalProfile.Element profile = new Core.LongitudinalProfile.Element(Survey.Start.ToString(), "");
            // An empty message composes to "0" and has a maximum of 0 instead of failing on having
            // no values.
            Assert.Equal("0", profile.ComposeMessage());
            Assert.Equal(0, profile.Maximum());
        }

        [Fact]
        public void NewProjectInAFolderInUseKeepsItsFiles()
        {
            string folder = Survey.Folder();
            File.WriteAllText(Path.Combine(folder, "survey.txt"), "kept");
            new Core.Project.Info().NewProject(folder, "Next");
            // A file unrelated to the project must survive NewProject in the same folder.
            Assert.True(File.Exists(Path.Combine(folder, "survey.txt")));
        }

        static System.Windows.Forms.Form Window(string name, int width, int height)
        {
            return new System.Windows.Forms.Form { Name = name, Size = new System.Drawing.Size(width, height) };
        }

        [Fact]
        public void FillWindowsShareTheRoomTheOthersLeave()
        {
            // Without cameras the tools are stacked: two fill windows share 1000 - 200 px.
            System.Windows.Forms.Form[] tools = { Window("a", 200, 200), Window("b", 200, 200), Window("c", 200, 200) };
            // With no camera window the fill names go in the sixth argument; (1000 - 200) / 2
            // gives each fill window 400 px.
            Core.Display.SetFormLocation(tools, new System.Drawing.Size(1000, 800), new System.Drawing.Point(0, 0), new System.Drawing.Size(400, 300),
                new System.Drawing.Size(0, 0), new System.Collections.ArrayList { "a", "c" }, null);
            Assert.Equal(400, tools[0].Width);
            // With the camera on the left, two fill windows share the height: 800 - 400 px.
            System.Windows.Forms.Form[] beside = { Window("AssetCamera1", 400, 300), Window("a", 200, 400), Window("b", 200, 400), Window("c", 200, 400) };
            // Beside the AssetCamera1 window the fill names go in the seventh argument instead.
            Core.Display.SetFormLocation(beside, new System.Drawing.Size(1000, 800), new System.Drawing.Point(0, 0), new System.Drawing.Size(400, 300),
                new System.Drawing.Size(0, 0), null, new System.Collections.ArrayList { "a", "c" });
            // (800 - 400) / 2 gives each fill window 200 px.
            Assert.Equal(200, beside[1].Height);
        }

        [Fact]
        public void ArrbFileIsRead()
        {
            string file = Path.Combine(Survey.Folder(), "Test.odo");
            // The record at 0.5 s comes last in the file and is put back in its place.
            File.WriteAllText(file, "UniqueKey,PrimaryKey,Distance,Speed\r\n1," + Survey.Start + ",0,60\r\n2," + (Survey.Start + Survey.Second) + ",1667,60\r\n3," +
                (Survey.Start + Survey.Second / 2) + ",833,60\r\n");
            Core.Devices.Odometer.Database odo = new Core.Devices.Odometer.Database();
            Assert.True(odo.Open(file, null, null));
            Assert.Equal(3, odo.Count);
            // Open sorts the rows by key, so the 0.5 s record moves from last to index 1.
            Assert.Equal(Survey.Start + Survey.Second / 2, odo.Get(1).Key);
            Assert.Equal(Survey.Start + Survey.Second, odo.Get(2).Key);
        }

        [Fact]
        public void UnreadableSerialIsAnInvalidKey()
        {
            // A key that decrypts to text too short to be a serial gives 1, the code the key form
            // reports as an invalid key.
            Assert.Equal(1, Core.Security.InstallationKey.IsValidActivateKey2(Core.Security.Cryptography.EncryptString("short")));
        }

        [Fact]
        public void VideoOpensAsAProjectWithARecordPerFrame()
        {
            string file = Path.Combine(Survey.Folder(), "clip.avi");
            Avi.Write(file, 4, 3, new[] { System.Drawing.Color.Red, System.Drawing.Color.Blue });
            Core.Project.Info info = new Core.Project.Info();
            // The video file itself is opened as a project.
            info.OpenProject(file, null);
            Core.Devices.SurveyDatabase2 survey = new Core.Devices.SurveyDatabase2();
            survey.Open(info, null, null);
            Core.Devices.Camera.Database camera = (Core.Devices.Camera.Database)survey.Get(Core.Enum.DatabaseType.Camera);
            // One record per frame: two colours give two frames.
            Assert.Equal(2, camera.Count);
            // Frame keys rise with frame order.
            Assert.True(camera.Get(0).Key < camera.Get(1).Key);
            using (System.Drawing.Bitmap frame = ((Core.Devices.Camera.Element)camera.Get(1)).GetImage())
                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), frame.GetPixel(2, 1).ToArgb());
        }
    }
}
