using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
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
            events.Add(new Core.Event.Element(Survey.Start, System.Windows.Forms.Keys.F3, "Km 0"));
            events.Add(new Core.Event.Element(Survey.Start + Survey.Second, System.Windows.Forms.Keys.F5, "Pothole"));
            Assert.True(events.Save());

            Core.Event.Database reopened = new Core.Event.Database();
            Assert.True(reopened.Open(file, null, null));
            Assert.Equal(2, reopened.Count);
            Assert.Equal("a=b", reopened.GetProperties("Remark"));
            Assert.Equal(Survey.Start + Survey.Second, reopened.Get(1).Key);
            Assert.Equal("F5: Pothole", ((Core.Event.Element)reopened.Get(1)).EventMessage);
        }

        [Fact]
        public void KeyLookupFindsEveryRecordFromTheFirstToTheLast()
        {
            Core.Devices.Odometer.Database odo = Odometer(Survey.Project());
            Assert.Equal(0, odo.FindIndex(Survey.Start, 0));
            Assert.Equal(0, odo.FindIndex(Survey.Start + Survey.Second / 3, 0));
            Assert.Equal(3, odo.FindIndex(Survey.Start + 3 * Survey.Second, 0));
            Assert.Equal(10, odo.FindIndex(Survey.Start + 10 * Survey.Second, 0));
            Assert.Equal(-1, odo.FindIndex(Survey.Start - 1, 0));
            Assert.Equal(-2, odo.FindIndex(Survey.Start + 10 * Survey.Second + 1, 0));
            Assert.Equal(Survey.Start + 10 * Survey.Second, odo.Get(Survey.Start + 10 * Survey.Second).Key);
        }

        [Fact]
        public void LastRouteSectionHoldsTheKeysAfterItsStart()
        {
            string project = Survey.Project();
            Core.Route.Database route = new Core.Route.Database();
            route.Open(Path.Combine(Path.GetDirectoryName(project), "RouteInfo.ref"), null, null);
            Core.Devices.Odometer.Database odo = Odometer(project);
            Assert.Equal(2, route.FindLowerIndex(Survey.Start + 10 * Survey.Second));
            Assert.Equal("R003", ((Core.Route.Element)route.GetUpperBound(Survey.Start + 9 * Survey.Second)).ID);
            Assert.Equal(5.01, route.GetSTA(odo, Survey.Start + 10 * Survey.Second), 6);
        }

        [Fact]
        public void OdometerSpeedAtBothEnds()
        {
            Core.Devices.Odometer.Database odo = Odometer(Survey.Project());
            int begin = 0;
            Assert.Equal(36.0, odo.GetSpeed(Survey.Start + 10 * Survey.Second, ref begin), 3);
            begin = 0;
            Assert.Equal(36.0, odo.GetSpeed(Survey.Start - Survey.Second, ref begin), 3);
            Assert.Equal(0.1, odo.GetDistance(Survey.Start + 10 * Survey.Second), 6);
        }

        [Fact]
        public void ArrbFileIsRead()
        {
            string file = Path.Combine(Survey.Folder(), "Test.odo");
            File.WriteAllText(file, "UniqueKey,PrimaryKey,Distance,Speed\r\n1," + Survey.Start + ",0,60\r\n2," + (Survey.Start + Survey.Second) + ",1667,60\r\n");
            Core.Devices.Odometer.Database odo = new Core.Devices.Odometer.Database();
            odo.Open(file, null, null);
            Assert.Equal(2, odo.Count);
            Assert.Equal(Survey.Start + Survey.Second, odo.Get(1).Key);
        }

        [Fact]
        public void UnreadableSerialIsAnInvalidKey()
        {
            Assert.Equal(1, Core.Security.InstallationKey.IsValidActivateKey2(Core.Security.Cryptography.EncryptString("short")));
        }

        [Fact]
        public void VideoOpensAsAProjectWithARecordPerFrame()
        {
            string file = Path.Combine(Survey.Folder(), "clip.avi");
            Avi.Write(file, 4, 3, new[] { System.Drawing.Color.Red, System.Drawing.Color.Blue });
            Core.Project.Info info = new Core.Project.Info();
            info.OpenProject(file, null);
            Core.Devices.SurveyDatabase2 survey = new Core.Devices.SurveyDatabase2();
            survey.Open(info, null, null);
            Core.Devices.Camera.Database camera = (Core.Devices.Camera.Database)survey.Get(Core.Enum.DatabaseType.Camera);
            Assert.Equal(2, camera.Count);
            Assert.True(camera.Get(0).Key < camera.Get(1).Key);
            using (System.Drawing.Bitmap frame = ((Core.Devices.Camera.Element)camera.Get(1)).GetImage())
                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), frame.GetPixel(2, 1).ToArgb());
        }
    }
}
