using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using Core;
using Core.Data;
using Core.Devices.GPS;
using Core.Devices.Odometer;
using Core.Route;
using Core.Project;
using Core.Enum;
using Convert = System.Convert;

namespace Core.Event
{
    public class Database : Core.Data.AbDatabase
    {
        public Database()
            : base()
        {
            this.description = "This file contains event infomation.";
        }

        public override System.Drawing.Bitmap Icon
        {
            get
            {
                return Drawing.Images.Open(Application.StartupPath + "\\db_ico\\ico_event.gif");
            }
        }

        public override Data.AbElement ElementExample
        {
            get
            {
                return new Element("0", "Example");
            }
        }

        public override bool CanExport
        {
            get
            {
                return true;
            }
        }

        public override Core.Enum.DatabaseType DatabaseType
        {
            get
            {
                return Enum.DatabaseType.Event;
            }
        }


        public override string Extension
        {
            get
            {
                return ".evt";
            }
        }

        public override bool IsDatabase(FileInfo file)
        {
            return file.Extension.ToLower().Contains(Extension);
        }

        public override void Config(Dictionary<string, string> prop)
        {
            throw new NotImplementedException();
        }

        protected override void SetInitValue(string[] substring)
        {
            this.initValue = new Element(substring[0], substring[1]);
        }

        protected override bool SetElement(string[] substring)
        {
            try
            {
                Set(Convert.ToInt32(substring[0]), new Element(substring[1], substring[2]));

                return true;
            }
            catch
            {
                return false;
            }
        }


        protected override bool SetElement(int index)
        {
            throw new NotImplementedException();
        }

        protected override bool SetElement2(string line)
        {
            // The text after the first '|' must hold exactly three comma-separated fields, with
            // the key in the second and the message in the third. A header row naming "PrimaryKey"
            // is skipped. Any other shape returns false and adds nothing.
            string[] ss = line.Split('|');
            string[] sss = ss[1].Split(',');

            if (sss.Length == 3 && !sss[1].Contains("PrimaryKey"))
            {
                InsertSortBackward(new Element(sss[1], sss[2]));

                return true;
            }

            return false;
        }

        protected override void ConvertDatabase()
        {
        }

        /// <summary>
        /// The distress pairs are rebuilt after every load, so GetDistress always sees the current
        /// event list and not stale pairs.
        /// </summary>
        protected override bool DatabaseExtraSetting()
        {
            eventDistressList = null;
            MatchEventDistressList(Core.Configuration.DistressEvent);

            return true;
        }

        protected override void DatabaseExtraSetting2()
        {
            eventDistressList = null;
            MatchEventDistressList(Core.Configuration.DistressEvent);
        }

        protected override bool FileNotExisted()
        {
            return false;
        }

        public override void ClearExtraSetting()
        {
        }

        public string ExportMilestoneHeader()
        { return "EvenMessage,STA,Remark"; }
        /// <summary>
        /// Produces one row per milestone event, plus interpolated rows where the stationing jumps
        /// by more than one unit between two milestones. Returns an empty list when the odometer
        /// database has no records.
        /// </summary>
        public ArrayList ExportMilestone(Core.Route.Database routedb, Core.Devices.Odometer.Database ododb, ArrayList MilestoneKeywords)
        {
            ArrayList al = new ArrayList();

            double preSta = 0, aftSta;
            string preRouteID = "", aftRouteID;
            double preDistance = 0, aftDistance;

            int i;
            // The first odometer record gives the starting station, route and distance, so the
            // first milestone is measured from where the survey began.
            if (ododb.Count > 0)
            {
                preSta = Math.Round(routedb.GetSTA(ododb, ododb.Get(0).Key));
                preRouteID = routedb.GetRouteID(ododb.Get(0).Key);
                preDistance = ododb.GetDistance(ododb.Get(0).Key);
            }
            else
                return al;

            // Searches for the first event whose message contains any milestone keyword. Its
            // station becomes the reference, and i is left pointing at it for the second loop.
            for (i = 0; i < Count; i++)
            {
                Element item = (Element)Get(i);
                bool isMilestone = false;
                foreach (string str in MilestoneKeywords)
                {
                    if (item.EventMessage.Contains(str))
                    {
                        preSta = Math.Round(routedb.GetSTA(ododb, item.Key));
                        preRouteID = routedb.GetRouteID(item.Key);
                        preDistance = ododb.GetDistance(item.Key);
                        isMilestone = true;

                        break;
                    }
                }

                if (isMilestone)
                {
                    double milDistance = ododb.GetDistance(item.Key);

                    // If the first milestone lies more than one distance unit into the run, the
                    // reference is moved back by the whole part plus one. For example, 3.4 gives 3
                    // + 1 = 4 subtracted. Appending "0" to the route ID makes it differ from every
                    // real route, so the next comparison falls back to distance instead of
                    // station.
                    if (milDistance > 1)
                    {
                        int inttemp = (int)milDistance;

                        preRouteID += "0";
                        preDistance -= inttemp + 1;
                        preSta = Math.Round(routedb.GetSTA(ododb, ododb.GetKey(preDistance)));
                    }

                    break;
                }
            }

            // Runs one step past Count so that a synthetic closing milestone can be added at the
            // end of the odometer run.
            for (; i < Count + 1; i++)
            {
                Element item;
                if(i<Count)
                    item = (Element)Get(i);
                else
                {
                    // Whole units travelled since the last milestone. A closing row is added only
                    // when this is more than one, and it is marked with the first keyword plus
                    // "*".
                    int n = (int)(ododb.GetDistance() - preDistance);

                    if (n > 1)
                        item = new Element(ododb.GetKey(preDistance + n).ToString(), MilestoneKeywords[0].ToString() + "*");
                    else
                        break;
                }

                bool isMilestone = false;
                foreach (string str in MilestoneKeywords)
                {
                    if (item.EventMessage.Contains(str))
                    {
                        isMilestone = true;
                        break;
                    }
                }

                if (isMilestone)
                {      
                    aftSta = Math.Round(routedb.GetSTA(ododb, item.Key));
                    aftDistance = ododb.GetDistance(item.Key);
                    aftRouteID = routedb.GetRouteID(item.Key);

                    double value = aftSta - preSta;
                    // Stations on different routes cannot be subtracted, so the rounded odometer
                    // distance is used as the step count instead.
                    if (aftRouteID != preRouteID)
                        value = Math.Round(aftDistance - preDistance);

                    // For a gap of N units, N-1 rows are placed at equal distance steps. For
                    // example, stations 100 and 104 give rows at 1/4, 2/4 and 3/4 of the distance.
                    // Interpolated rows end with "*".
                    if (Math.Abs(value) > 1)
                    {
                        double tempvalue = value > 0 ? 1 : -1;
                        double tempdistance = (aftDistance - preDistance) / Math.Abs(value);
                        for (int j = 1; j < Math.Abs(value); j++)
                        {
                            long key = ododb.GetKey(preDistance + tempdistance * j);
                            double value2 = Math.Round(routedb.GetSTA(ododb, key));

                            // The station is written with '.' replaced by '+', which gives the
                            // road stationing notation, for example 12.000 becomes 12+000.
                            al.Add(new Element(key.ToString(), item.EventMessage + "," + value2.ToString("0.000").Replace(".","+") + ",*"));
                        }
                    }

                    al.Add(new Element(item.Key.ToString(), item.EventMessage + "," + aftSta.ToString("0.000").Replace(".","+") + ","));

                    preSta = aftSta;
                    preRouteID = aftRouteID;
                    preDistance = aftDistance;
                }
            }

            return al;
        }

        /// <summary>
        /// index is the running row ID shared across calls. When it is zero the file is overwritten
        /// and gets a header row. Otherwise rows are appended, and the caller receives the advanced
        /// count.
        /// </summary>
        public void Export(string filename, ref int index, Project.Info projectinfo, Core.Route.Database routedb, Core.Devices.GPS.Database gpsdb, Core.Devices.Odometer.Database ododb)
        {
            using (StreamWriter sw = new StreamWriter(filename, index!=0))
            {
                if (index == 0)
                    sw.WriteLine("ID,Key,Latitude,Longitude,STA,Message");

                for (int i = 0; i < Count; i++)
                {
                    Element element = (Element)Get(i);

                    double latitude=0, longitude=0, distance;

                    gpsdb.GetGPSPositiion(element.Key, out latitude, out longitude, out distance);

                    double sta = routedb.GetSTA(ododb, element.Key);

                    sw.WriteLine(index + 1 + "," + element.Key + "," + latitude.ToString("0.000000") + "," + longitude.ToString("0.000000") + "," + sta.ToString("0.000").Replace(".", "+") + "," + element.EventMessage);
                    index++;
                }
            }
        }

        private ArrayList eventDistressList = null;
        /// <summary>
        /// Pairs each end keyword with the most recent unmatched begin keyword, so nested ranges
        /// close innermost first. A begin with no matching end is dropped. An end with no open
        /// begin is ignored. The first type with a null Name stops all further matching.
        /// </summary>
        public void MatchEventDistressList(ArrayList DistressEvent)
        {
            eventDistressList = new ArrayList();

            foreach (EventDistressType type in DistressEvent)
            {
                if (type.Name == null)
                    return;

                Stack elementstack = new Stack();
                elementstack.Clear();

                for (int i = 0; i < Count; i++)
                {
                    Element element = (Element)Get(i);

                    // Begin is checked first, so a message containing both keywords only ever
                    // opens a range.
                    if (element.EventMessage.Contains(type.KeywordBegin))
                        elementstack.Push(element);
                    else if (element.EventMessage.Contains(type.KeywordEnd) && elementstack.Count > 0)
                        eventDistressList.Add(new KeyValuePair<string, KeyValuePair<Element, Element>>(type.Name, new KeyValuePair<Element, Element>((Element)elementstack.Pop(), (Element)element)));
                }
            }
        }

        /// <summary>
        /// Returns each distress name once whose begin..end key range includes key, with both ends
        /// inclusive. Throws if the list has not been built yet.
        /// </summary>
        public ArrayList GetDistress(long key)
        {
            ArrayList arry = new ArrayList();

            arry.Clear();
            foreach (KeyValuePair<string, KeyValuePair<Element, Element>> pair in eventDistressList)
            {
                if (pair.Value.Key.Key <= key && key <= pair.Value.Value.Key)
                {
                    if (!arry.Contains(pair.Key))
                        arry.Add(pair.Key);
                }
            }

            return arry;
        }

        public ArrayList GetDistress()
        {
            ArrayList arry = new ArrayList();

            arry.Clear();
            foreach (KeyValuePair<string, KeyValuePair<Element, Element>> pair in eventDistressList)
            {
                if (!arry.Contains(pair.Key))
                    arry.Add(pair.Key);
            }

            return arry;
        }

        #region Playback
        public override bool CanPlayback
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Data is shown only when both the reference and the odometer databases are present in the
        /// track. Otherwise the view stays empty.
        /// </summary>
        protected override void NewPlaybackView(AbTrack2 track, System.ComponentModel.BackgroundWorker background)
        {
            this.playbackView = new Core.Event.Event();

            Core.Route.Database routedb = (Core.Route.Database)track.SurveyDatabase.Get(Enum.DatabaseType.Reference);
            Core.Devices.Odometer.Database ododb = (Core.Devices.Odometer.Database)track.SurveyDatabase.Get(Enum.DatabaseType.Odometer);

            if (routedb != null && ododb != null)
                ((Core.Event.Event)this.playbackView).ShowData(this, ododb, routedb);
        }
        #endregion

    }
}
