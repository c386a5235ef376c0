using System.Collections.Generic;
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
        /// The project file; the data files sit beside it.
        /// </summary>
        public static string Project()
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
            return Directory.GetFiles(folder, "*.rosy")[0];
        }
    }
}
