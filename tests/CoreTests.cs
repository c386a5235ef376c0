using System;
using System.Collections;
using System.IO;
using System.Linq;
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
        public void KeyLookupFindsEachRecordIncludingTheFirst()
        {
            Core.Devices.Odometer.Database odo = Odometer(Survey.Project());
            Assert.Equal(0, odo.FindIndex(Survey.Start, 0));
            Assert.Equal(0, odo.FindIndex(Survey.Start + Survey.Second / 3, 0));
            Assert.Equal(3, odo.FindIndex(Survey.Start + 3 * Survey.Second, 0));
            Assert.Equal(-1, odo.FindIndex(Survey.Start - 1, 0));
            Assert.Equal(Survey.Start, odo.Get(Survey.Start).Key);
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
            string[] plugins = new string[0];
            DateTime[] dates = new DateTime[0];
            Assert.Equal(1, Core.Security.InstallationKey.IsValidActivateKey2("", ref plugins, ref dates));
            Assert.Equal(1, Core.Security.InstallationKey.IsValidActivateKey2("not a key"));
            Assert.Equal(1, Core.Security.InstallationKey.IsValidActivateKey2(Core.Security.Cryptography.EncryptString("short")));
            Assert.Equal(1, Core.Security.InstallationKey.IsContainPlugin("", "Sample Plugin"));
            Assert.Contains("Error 1: Invalid Key", Core.Security.InstallationKey.KeyInfo("garbled=="));
        }

        [Fact]
        public void OpenLogKeepsItsLinesForTheNextWindow()
        {
            ArrayList lines;
            using (Core.Project.OpenLog log = new Core.Project.OpenLog(null, out lines))
            {
                log.AddText("Opening A");
                log.AddText("Opening B");
            }
            ArrayList again;
            using (Core.Project.OpenLog log = new Core.Project.OpenLog(lines, out again))
            {
                Assert.Same(lines, again);
                Assert.Contains("Opening B", log.Controls[0].Text);
            }
        }

        [Fact]
        public void PavementCalibrationRoundTripsThroughItsText()
        {
            Core.Devices.Camera.PavementCalibration.Element calibration =
                new Core.Devices.Camera.PavementCalibration.Element("Left:Rotate90FlipNone:{X=0.1,Y=0.2,Width=0.5,Height=0.8}:{Width=2, Height=3}");
            Assert.Equal(6, calibration.ToString().Count(c => c == '='));
            Core.Devices.Camera.PavementCalibration.Element copy = new Core.Devices.Camera.PavementCalibration.Element(calibration.ToString());
            Assert.Equal(System.Drawing.RotateFlipType.Rotate90FlipNone, copy.Rotate);
            Assert.Equal(new System.Drawing.Rectangle(10, 40, 50, 160), copy.GetCrop(new System.Drawing.Size(100, 200)));
            Assert.Equal(1.0f, copy.ROISize.Width, 3);
            copy.Rotate90ImageSize();
            Assert.Equal(new System.Drawing.SizeF(3, 2), copy.ImageSize);
            Assert.Throws<FormatException>(() => new Core.Devices.Camera.PavementCalibration.Element("Left=nothing"));
        }

        [Fact]
        public void VideoFrameIsReadFromAnAvi()
        {
            string file = Path.Combine(Survey.Folder(), "clip.avi");
            Avi.Write(file, 4, 3, new[] { System.Drawing.Color.Red, System.Drawing.Color.Blue });
            Assert.Equal(2, Video.FrameGrabber.FrameCount(file));
            Assert.Equal(new System.Drawing.Size(4, 3), Video.FrameGrabber.Size(file));
            using (System.Drawing.Bitmap frame = Video.FrameGrabber.GrabFrame(file, 1))
                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), frame.GetPixel(2, 1).ToArgb());

            // Opened as a project, the video is one camera database with a record per frame.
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

        [Fact]
        public void BumpIntegratorRateUsesTheLookupTable()
        {
            Core.Devices.IRI.Database iri = new Core.Devices.IRI.Database();
            iri.Open(Path.Combine(Path.GetDirectoryName(Survey.Project()), "BumpIntegrator.iri"), null, null);
            Assert.Equal("BumpIntegrator", iri.UniqueName);
            // Two records of 30 mm over 0.02 km: 3 m/km, doubled by the table's row.
            Assert.Equal(6.0, iri.GetIRIAbsoluteValue(Survey.Start, Survey.Start + 2 * Survey.Second, 0.02, 36), 6);
            Assert.Null(iri.LookupTable.Get(300));
            Assert.Equal(0, iri.GetIRIAbsoluteValue(Survey.Start, Survey.Start, 0, 36));
        }
    }
}
