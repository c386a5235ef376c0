using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace Tests
{
    /// <summary>
    /// Writes a small ROSY survey in a new folder: 11 odometer records 10 m apart, one a second,
    /// GPS points, two events, three route sections and a bump-integrator file.
    /// </summary>
    public static class Survey
    {
        public const long Start = 638452314000000000;
        public const long Second = 10000000;

        public static string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "poptests-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void Rosy(string file, string description, string[] properties, IList<string> data)
        {
            StringBuilder text = new StringBuilder();
            text.Append("#Road Survey System (ROSY). Draletro Co.,Ltd.\r\n#Description=" + description + "\r\n#FileVersion=4\r\n");
            text.Append("#Count=" + data.Count + "\r\n#Current=0\r\n\r\n#Properties\r\n");
            foreach (string property in properties) text.Append(property + "\r\n");
            text.Append("#End\r\n\r\n#InitValue=null\r\n#Data\r\n");
            for (int i = 0; i < data.Count; i++) text.Append(i + "|" + data[i] + "\r\n");
            text.Append("#End\r\n");
            File.WriteAllText(file, text.ToString());
        }

        /// <summary>
        /// The project file; the data files sit beside it. With pavement, also a left pavement
        /// camera (an ARRB index of three AVI frames at 0, 1 and 2 s), its calibration, the
        /// longitudinal profile from 1.5 to 3 s with a 2 mm step at 2.15 s, and a rating of the
        /// 2 s frame with a joint across the middle of the image.
        /// </summary>
        public static string Project(bool pavement = false)
        {
            string folder = Folder();
            Rosy(Path.Combine(folder, "2024-03-05 10h30m00s Test.rosy"), "project", new[] { "projectDirectory=", "surveyStatus=Done" },
                new[] { Start + "|[2024-03-05 10h30m00s] Create Project." });
            List<string> odo = new List<string>(), gps = new List<string>(), iri = new List<string>();
            for (int i = 0; i <= 10; i++)
            {
                // PPR 1000 and DPR 0.01: 1000 pulses a record make 10 m.
                odo.Add(Start + i * Second + "|" + i * 1000 + ",36.00");
                gps.Add(Start + i * Second + "|$GPGGA,0330" + i.ToString("00") + ".00,1344." + (1000 + i * 10) + ",N,10030.5678,E,1,08,0.9,5.0,M,-27.0,M,,*47");
                iri.Add(Start + i * Second + "|" + (i == 0 ? 0 : 30));
            }
            Rosy(Path.Combine(folder, "OdometerInfo.odo"), "odometer", new[] { "PPR=1000", "DPR=0.01" }, odo);
            Rosy(Path.Combine(folder, "GPSInfo.gps"), "gps", new string[0], gps);
            Rosy(Path.Combine(folder, "EventInfo.evt"), "event", new string[0], new[] { Start + 2 * Second + "|F3: Km 0", Start + 7 * Second + "|F5: PotholeBegin" });
            Rosy(Path.Combine(folder, "RouteInfo.ref"), "route", new string[0],
                new[] { Start + "|R001$Road 1$1$0$0.05$Done$", Start + 5 * Second + "|R002$Road 2$1$2$2.05$Done$", Start + 9 * Second + "|R003$Road 3$1$5$5.01$Done$" });
            Rosy(Path.Combine(folder, "BumpIntegrator.iri"), "iri", new[] { "LookupTable=0,200,2,0" }, iri);
            if (pavement)
            {
                Avi.Write(Path.Combine(folder, "Test Pavement Left.avi"), 8, 6, new[] { Color.Red, Color.Green, Color.Blue });
                File.WriteAllText(Path.Combine(folder, "Test Pavement Left.txt"), "File entry count,Key,Frame\r\n1," + Start + ",0\r\n2," +
                    (Start + Second) + ",1\r\n3," + (Start + 2 * Second) + ",2\r\n");
                File.WriteAllText(Path.Combine(folder, "2024-03-05 10h30m00s Test PavementCalibration.txt"),
                    "Left=Left:RotateNoneFlipNone:{X=0,Y=0,Width=1,Height=1}:{Width=2, Height=3}\r\n");
                List<string> profile = new List<string>();
                for (int i = 150; i <= 300; i++) profile.Add(Start + i * Second / 100 + "|" + (i < 215 ? 1 : 3));
                Rosy(Path.Combine(folder, "Test LongitudinalProfile.txt"), "profile", new string[0], profile);
                Rosy(Path.Combine(folder, "Test ManualRatingInfo.rate"), "rating", new string[0],
                    new[] { Start + 2 * Second + "|False$0$Joint,2024-03-05 10h30m00s,tester,0,0.5,1,0.5,1,0.5,0,0.5,$" });
            }
            return Directory.GetFiles(folder, "*.rosy")[0];
        }
    }
}
