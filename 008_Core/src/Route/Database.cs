/*
 * Holds a route's reference points, each with a begin station, heading, lane and status, and moves
 * them through a survey. SetReferentPoint starts the next point, Pause inserts a pause element and
 * a waiting copy, Continue resumes, and StopSurveying closes everything with a stop point. The
 * shared cursor current counts the points started so far, so current-1 is the one being surveyed.
 * Stations are Begin + Heading × distance, where the distance is either the element's own Distance
 * or the odometer distance between consecutive element keys. Station strings use '+' for the
 * decimal point, so 12.345 becomes "12+345".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Core.Data;
using Core.Enum;
using Convert = System.Convert;
using Core.Devices.Camera;

namespace Core.Route
{
    public class Database : AbDatabase
    {
        public override System.Drawing.Bitmap Icon
        {
            get { return Drawing.Images.Open(System.Windows.Forms.Application.StartupPath + @"\db_ico\ico_reference.png"); }
        }

        public override DatabaseType DatabaseType
        {
            get { return DatabaseType.Reference; }
        }

        public override string Extension
        {
            get { return ".ref"; }
        }

        public override AbElement ElementExample
        {
            get { return new Element("0", "Example"); }
        }

        /// <summary>
        /// Keeps the end station the paused element had before Pause overwrote it, so the waiting
        /// copy can still run toward it.
        /// </summary>
        double pausingEndSta = 0;

        public Database()
            : base()
        {
            description = "This file contains route information.";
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
            initValue = new Element(substring[0], substring[1]);
        }

        protected override bool SetElement(int index)
        {
            throw new NotImplementedException();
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

        /// <summary>
        /// The part after '|' is a comma list: values[1] is the key and values[2] a '*'-separated
        /// field. A single part gives a placeholder with lane "Lane NA" and stations 0 to 1.
        /// Otherwise parts 1 and 2, or a single "a-b" part 1, are read as numbers with '+' as the
        /// decimal point, so "1+200-3+400" gives 1.2 and 3.4. At least five parts are needed, or
        /// the error is caught as false. With more than six values and several parts, nothing is
        /// inserted but true is returned.
        /// </summary>
        protected override bool SetElement2(string line)
        {
            string[] s = line.Split('|');
            if (s.Length < 2) return false;
            string[] values = s[1].Split(',');
            if (values.Length < 3) return false;
            string[] distances = values[2].Split('*');
            try
            {
                if (distances.Length <= 1)
                {
                    InsertSortBackward(new Element(Convert.ToInt64(values[1]), distances[0], "", "Lane NA", 0, 1, values[2]));
                }
                else if (values.Length <= 6)
                {
                    if (!distances[1].Contains("-"))
                    {
                        InsertSortBackward(new Element(Convert.ToInt64(values[1]), distances[0], distances[3], distances[4], Convert.ToDouble(distances[1].Replace("+", ".")), Convert.ToDouble(distances[2].Replace("+", ".")), values[2]));
                    }
                    else
                    {
                        string[] ds = distances[1].Split('-');
                        InsertSortBackward(new Element(Convert.ToInt64(values[1]), distances[0], distances[3], distances[4], Convert.ToDouble(ds[0].Replace("+", ".")), Convert.ToDouble(ds[1].Replace("+", ".")), values[2]));
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        protected override void ConvertDatabase()
        {
        }

        protected override bool DatabaseExtraSetting()
        {
            return true;
        }

        protected override void DatabaseExtraSetting2()
        {
        }

        protected override bool FileNotExisted()
        {
            return false;
        }

        public override void ClearExtraSetting()
        {
        }

        /// <summary>
        /// Test the current referent point can be cut
        /// </summary>
        public bool SetReferentPoint(double distance)
        {
            // If an element exists at the cursor, it gets the current time as its key and starts
            // Surveying. The element before it is closed with End = Begin + Heading × distance.
            // For example, with Count 3 and current 3, only element 2 is closed, current becomes
            // 4, and the call returns false.
            if (Current <= Count)
            {
                Element e;

                if (current < Count)
                {
                    e = (Element)Get(current);
                    e.SetKey(DateTime.Now.Ticks);
                    e.Status = ProjectStatusEnum.Surveying;
                }

                if (current > 0)
                {
                    e = (Element)Get(current - 1);
                    e.Status = ProjectStatusEnum.Done;
                    e.End = e.Begin + e.Heading * distance;
                }

                current++;
            }

            if (Current > Count)
                return false;

            return true;
        }

        public void StopSurveying(double distance)
        {
            // At least one element is needed. The cursor is set to Count before the stop point is
            // appended, so afterwards it points at that stop point.
            current = Count;
            Element ele = (Element)Get(Count - 1);
            ele.End = ele.Begin + ele.Heading * distance;
            // The stop point begins and ends at the closing station, so its span is zero.
            Add(new Element("-", "-", "0", ele.End, ele.End, ProjectStatusEnum.NULL.ToString(), "Stop Ref Point"));

            ele = (Element)Get(Count - 1);
            ele.SetKey(DateTime.Now.Ticks);
            ele.Status = ProjectStatusEnum.NULL;

            // Any section still Surveying counts as done, and any Waiting one that never started
            // is cleared to NULL.
            for (int i = 0; i < Count; i++)
            {
                ele = (Element)Get(i);

                if (ele.Status == ProjectStatusEnum.Surveying)
                    ele.Status = ProjectStatusEnum.Done;
                else if (ele.Status == ProjectStatusEnum.Waiting)
                    ele.Status = ProjectStatusEnum.NULL;
            }
        }

        public void Pause(double distance)
        {
            // The old End is saved before it is replaced by the paused position. For example,
            // heading 1, Begin 10, old End 15 and distance 3 give End 13 with 15 saved.
            Element ele = (Element)Get(current - 1);
            ele.Status = ProjectStatusEnum.Done;
            pausingEndSta = ele.End;  // current ref point end, for useing again
            ele.End = ele.Begin + ele.Heading * distance;

            // The pause element is started at once with a time key, and the cursor moves past it.
            Insert(current, new Element("Pause", "-", "0", 0, 0.001, ProjectStatusEnum.Surveying.ToString(), ""));
            ele = (Element)Get(current);
            ele.SetKey(DateTime.Now.Ticks);
            current++;

            // current-2 is the element just closed, now two before the cursor because of the
            // inserted pause.
            ele = (Element)Get(current - 2);
            ele.Status = ProjectStatusEnum.Done;
            // If the closed section already reached its planned end, the target is pushed one unit
            // further in the heading. For example, with heading 1, End 13 and saved 12, the target
            // becomes 14.
            if (ele.Heading == 1 && pausingEndSta <= ele.End)
                pausingEndSta = ele.End + ele.Heading;
            if (ele.Heading == -1 && pausingEndSta >= ele.End)
                pausingEndSta = ele.End + ele.Heading;

            // A Waiting copy from the pause point to the target is placed at the cursor, so
            // Continue starts it next.
            Element next = new Element(ele.ID, ele.Name, ele.Lane, ele.End, pausingEndSta,
                ProjectStatusEnum.Waiting.ToString(), ele.Remarks);
            Insert(current, next);
        }

        public void Continue(double distance)
        {
            // This closes the pause element from Pause. Its End is set to the raw distance
            // argument, not a station computed from Begin and Heading.
            Element ele = (Element)Get(current - 1);
            ele.End = distance;
            ele.Status = ProjectStatusEnum.Pause;

            ele = (Element)Get(current);
            ele.SetKey(DateTime.Now.Ticks);
            ele.Status = ProjectStatusEnum.Surveying;
            current++;
        }

        public double EstimatedDistance
        {
            get
            {
                double distance = 0;
                for (int i = 0; i < Count; i++)
                {
                    // This sums each element's own Distance, not odometer values, just as
                    // SurveyDistance() does through SectionDistance(i).
                    distance += ((Element)Get(i)).Distance;
                }
                return distance;
            }
        }

        /// <summary>
        /// Currently surveying section's distance.
        /// </summary>
        public double SurveyingSectionDistace()
        {
            for (int i = 0; i < Count; i++)
            {
                Element ele = (Element)Get(i);
                if (ele.Status == ProjectStatusEnum.Surveying)
                    return SectionDistance(i);
            }

            return 0;
        }

        public double SurveyDistance()
        {
            double distance = 0;
            for (int i = 0; i < Count; i++)
            {
                Element e = (Element)Get(i);
                distance += SectionDistance(i);
            }

            return distance;
        }

        /// <summary>
        /// Only isRoute elements are counted; SurveyDistanceAll counts every element.
        /// </summary>
        public double SurveyDistance(Core.Devices.Odometer.Database odoDB)
        {
            double distance = 0;
            for (int i = 0; i < Count; i++)
            {
                Element e = (Element)Get(i);
                if (e.isRoute)
                    distance += SectionDistance(i, odoDB);
            }

            return distance;
        }

        public double SurveyDistanceAll(Core.Devices.Odometer.Database odoDB)
        {
            double distance = 0;
            for (int i = 0; i < Count; i++)
            {
                Element e = (Element)Get(i);
                distance += SectionDistance(i, odoDB);
            }

            return distance;
        }

        public string SectionStopSTA(int index, Core.Devices.Odometer.Database odoDB)
        {
            Element e = (Element)Get(index);

            if (e == null)
                return "0+000";

            // Gives the station where the section ends, or "0+000" for an index with no element.
            return (e.Begin + e.Heading * SectionDistance(index, odoDB)).ToString("0.000").Replace('.', '+');
        }

        public double SectionDistance(long key, Core.Devices.Odometer.Database odoDB)
        {
            int index = FindIndex(key, 0);
            return SectionDistance(index, odoDB);
        }

        public double SectionDistance(int index, Core.Devices.Odometer.Database odoDB)
        {
            Element e = (Element)Get(index);

            if (e == null)
                return 0;
            else
            {
                // A section runs from its key to the next element's key. For example, odometer
                // distances 100 and 350 give 250. The last section ends at the odometer's
                // no-argument GetDistance.
                double head = odoDB.GetDistance(e.Key);
                double tail = 0;
                if (index < Count - 1)
                    tail = odoDB.GetDistance(Get(index + 1).Key);
                else
                    tail = odoDB.GetDistance();

                return tail - head;
            }
        }

        public double SectionDistance(int index)
        {
            Element e = (Element)Get(index);

            if (e == null)
                return 0;

            return e.Distance;
        }

        public int FindIndex(double sta, Core.Devices.Odometer.Database odoDB)
        {
            for (int i = 0; i < Count; i++)
            {
                Element e = (Element)Get(i);

                // Returns the first element whose span contains sta; the span runs from Begin in
                // the element's Heading.
                double end = e.Begin + e.Heading * SectionDistance(i, odoDB);
                if (Math.Min(e.Begin, end) <= sta && sta <= Math.Max(e.Begin, end))
                {
                    return i;
                }
            }

            return -1;
        }

        public int FindIndex(string routeID)
        {
            for (int i = 0; i < Count; i++)
            {
                Element e = (Element)Get(i);

                if (e.ID.Equals(routeID))
                {
                    return i;
                }
            }

            return -1;
        }

        public double CurrentSurveyDistance(Core.Devices.Odometer.Database odoDB)
        {
            // 0 before any section has started. Otherwise this is the odometer distance at the
            // start key of the section being surveyed.
            if (current == 0)
                return 0;

            long key = Get(current - 1).Key;

            return odoDB.GetDistance(key);
        }

        public string GetSTAString(Core.Devices.Odometer.Database odoDB, long key)
        {
            return GetSTA(odoDB, key).ToString("0.000").Replace(".", "+");
        }

        public string GetSTAString(int index, double dDistance)
        {
            return GetSTA(index, dDistance).ToString("0.000").Replace(".", "+");
        }

        public double GetSTA(Core.Devices.Odometer.Database odoDB, long key)
        {
            // FindLowerIndex chooses the section. The odometer distance from that section's key to
            // the given key is then applied along its heading. For example, Begin 5, heading -1
            // and 0.3 give 4.7, or "4+700" as a string.
            int index = FindLowerIndex(key);
            Element e = (Element)Get(index);

            if (e == null)
                return 0;

            double currDistance = odoDB.GetDeltaDistance(e.Key, key);

            return e.Begin + e.Heading * currDistance;
        }

        public double GetSTA(double dDistance)
        {
            // This uses the element at current, the next one not yet started, while GetSurveySTA
            // uses current-1.
            return GetSTA(current, dDistance);
        }

        public double GetSTA(int index, double dDistance)
        {
            Element e = (Element)Get(index);

            if (e == null)
                return 0;

            return e.Begin + e.Heading * dDistance;
        }

        public double GetCurrentSTA()
        {
            // At least one section must have started, since this reads the element before the
            // cursor.
            Element e = (Element)Get(current - 1);
            return e.End;
        }

        public double GetSurveySTA(double dDistance)
        {
            return GetSTA(current - 1, dDistance);
        }

        public string GetSurveySTAString(double dDistance)
        {
            return GetSurveySTA(dDistance).ToString("0.000").Replace(".", "+");
        }

        public string GetRouteID(int index)
        {
            // The index must hold an element, since e.ID is read without a null check.
            Element e = (Element)Get(index);
            return e.ID;
        }

        public string GetRouteID(long key)
        {
            int index = FindIndex(key, 0);
            return GetRouteID(index);
        }

        public System.Collections.ArrayList GetRouteIDs()
        {
            System.Collections.ArrayList routeIDList = new System.Collections.ArrayList();
            for (int i = 0; i < Count; i++)
            {
                Element e = (Element)Get(i);
                // Keeps each route ID once, in order of first appearance, and leaves out elements
                // that are not routes.
                if(e.isRoute && !routeIDList.Contains(e.ID))
                    routeIDList.Add(e.ID);
            }

            return routeIDList;
        }

        public long NextRoute(long key)
        {
            int index = FindLowerIndex(key);
            return NextRoute(index);
        }

        public long NextRoute(int index)
        {
            if (Count == 0)
                return -1;

            // Gives the following element's key, or the last element's key when there is none, so
            // the end of the route repeats the last key.
            Element e = (Element)Get(index + 1);

            if (e != null)
                return e.Key;
            else
                return Get(Count - 1).Key;
        }

        public bool IsContainRouteID(string routeId)
        {
            foreach (Element dataInRef in datalist)
            {
                // This checks every element, including those that are not routes.
                if (dataInRef.ID == routeId)
                    return true;
            }

            return false;
        }

        public string SurveyRemark
        {
            get { return GetProperties("SurveyRemark"); }
            // Line breaks become " / " so the remark is stored on one line.
            set { AddProperties("SurveyRemark", value.Replace("\r\n", " / ")); }
        }

        public bool IsCancel
        {
            get
            {
                try
                {
                    // A missing or unparsable value reads as false.
                    return Convert.ToBoolean(GetProperties("IsCancel"));
                }
                catch
                {
                    return false;
                }
            }
            set
            {
                AddProperties("IsCancel", value.ToString());
            }
        }

        public override bool CanPlayback
        {
            get { return true; }
        }

        protected override void NewPlaybackView(Project.AbTrack2 track, System.ComponentModel.BackgroundWorker background)
        {
            playbackView = new ManagementForm(true, this);
        }
    }
}
