/*
 * Holds the list of Box annotations attached to one record and serializes them into the record
 * message. The message is isView, a fixed 0 field, then each box's String() form, all separated by
 * '$'. Add and SetDistress recompose the message after each change, while the removal methods
 * change only the list. Static frame dimensions and a flip flag, shared by all instances, feed the
 * area, location and colour queries, which walk the list and classify boxes with Configuration
 * lookups. Separator boxes, recognised by an export unit containing "separator", split area totals
 * between the current record and a running amount the caller passes by reference.
 */
using System.Windows.Forms;
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing;
using Callback;
using Core.Data;
using Core.Enum;
using Convert = System.Convert;
using Core.Devices;

namespace Core.Distress
{
    public class DistressElement : AbElement
    {
        #region Attributes
        /// <summary>
        /// Shared by every DistressElement and set through RealWidht, RealHeight and IsFlip; until
        /// they are set, width and height are 0.0.
        /// </summary>
        private static double width = 0.0;
        private static double height = 0.0;
        private static bool isFlip = false;

        public static double RealWidht
        {
            set { width = value; }
        }

        public static double RealHeight
        {
            set { height = value; }
        }

        public static bool IsFlip
        {
            set { isFlip = value; }
        }

        /// <summary>
        /// Stored as the first message field, but setting it does not recompose the message.
        /// </summary>
        public bool IsView
        {
            get { return isView; }
            set { isView = value; }
        }

        public int DistressCount
        {
            get { return distress.Count; }
        }
        private ArrayList distress = new ArrayList();
        private bool isView = false;
        /// <summary>
        /// Counts consecutive failed ComposeMessage attempts for its retry limit.
        /// </summary>
        private int trycount = 0;
        #endregion

        #region Constructors

        public DistressElement(string key, string message)
        {
            this.key = Convert.ToInt64(key);
            this.message = message;
            DecomposeMessage();
        }

        /// <summary>
        /// Starts with an empty list, so the message becomes the isView text ("False") followed by
        /// "$0$".
        /// </summary>
        public DistressElement(long key)
        {
            this.key = key;
            distress.Clear();
            ComposeMessage();
        }

        public override string ExportString(object[] objects)
        {
            throw new NotImplementedException();
        }
        #endregion
        #region Export
        /// <summary>
        /// Static and shared by all elements; each name is appended with a leading comma, so once
        /// anything is added the text starts with ','.
        /// </summary>
        public static string exportHeader = "";
        public static void ClearExportheader()
        {
            exportHeader = "";
        }
        /// <summary>
        /// The getter splits on ',' and, because of the leading comma, returns an empty first
        /// entry: ",A,B" gives "", "A", "B". The setter appends only names not already found as a
        /// substring of the current text.
        /// </summary>
        public static string[] GetExportHeader
        {
            get
            {
                if (exportHeader != "")
                {
                    return exportHeader.Split(new char[] { ',' });
                }
                else
                    return new string[0];
            }
            set
            {
                for (int i = 0; i < value.Length; i++)
                {
                    if (!exportHeader.Contains(value[i]))
                    {
                        exportHeader += ("," + value[i]);
                    }
                }
            }
        }
        public override string ExportHeader()
        {
            // exportHeader already begins with a comma, so it joins directly onto the fixed
            // columns.
            return "Rate Date, Rators" + exportHeader;
        }
        #endregion

        #region Public Methods

        public void Add(Box distress)
        {
            this.distress.Add(distress);
            ComposeMessage();
        }

        /// <summary>
        /// Clears the list first, so this replaces the boxes rather than merging them; the message
        /// is recomposed once per added box.
        /// </summary>
        public void SetDistress(Box[] distressbox)
        {
            DeleteDistress();
            for (int i = 0; i < distressbox.Length; i++)
            {
                Add(distressbox[i]);
            }
        }

        public Box[] GetDistress()
        {
            Box[] tempBox;
            tempBox = new Box[distress.Count];
            for (int index = 0; index < distress.Count; index++)
            {
                tempBox[index] = GetDistress(index);
            }
            return tempBox;
        }

        /// <summary>
        /// An out-of-range index gives null rather than throwing.
        /// </summary>
        public Box GetDistress(int index)
        {
            if (0 <= index && index < distress.Count)
            {
                return (Box)distress[index];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Scans from the last box backwards, removes only the first intersecting box it finds and
        /// returns it, or returns null if none intersect. The message is not recomposed.
        /// </summary>
        public Box DeleteDistress(RectangleF drect)
        {
            for (int index = DistressCount - 1; index >= 0; index--)
            {
                if (GetDistress(index) != null && drect.IntersectsWith(GetDistress(index).RectangleBound))
                {
                    Box selectedDistress = GetDistress(index);
                    distress.RemoveAt(index);
                    return selectedDistress;
                }
            }
            return null;
        }

        public void DeleteDistress(int distressindex)
        {
            if (0 <= distressindex && distressindex < DistressCount)
            {
                distress.RemoveAt(distressindex);
            }
        }

        public void DeleteDistress()
        {
            distress.Clear();
        }

        /// <summary>
        /// On an exception it recurses, making up to three attempts in total, and returns whatever
        /// message held after the last attempt; a success resets trycount.
        /// </summary>
        public override string ComposeMessage()
        {
            try
            {
                message = "";
                message = isView.ToString() + "$";
                message += "0$";
                foreach (Box db in distress)
                {
                    message += db.String();
                    message += "$";
                }
                trycount = 0;
            }
            catch
            {
                trycount++;
                if (trycount < 3) ComposeMessage();
            }

            return message;
        }

        /// <summary>
        /// Skips sub[1], the fixed 0 field, as well as empty parts such as the one after the
        /// trailing '$'.
        /// </summary>
        public override void DecomposeMessage()
        {
            string[] sub = message.Split(new char[] { '$' });
            isView = Convert.ToBoolean(sub[0]);
            distress.Clear();
            for (int i = 2; i < sub.Length; i++)
            {
                if (!sub[i].Equals(""))
                {
                    int boolFill = distress.Add(new Box(sub[i]));
                }
            }
        }

        protected override string MessageHeader()
        {
            return "IsView $ SyncIndex $ DistressInfo";
        }

        #endregion

        #region Public Functions/ Export

        public double GetDistressArea()
        {
            double totalDistressArea = 0;
            for (int index = 0; index < DistressCount; index++)
            {
				Box selectedDistress = GetDistress(index);  
				totalDistressArea += selectedDistress.DistressValue(width, height);
            }

            return totalDistressArea;
        }

        /// <summary>
        /// Totals DistressValue for boxes whose type text equals distressType. When the record
        /// contains a separator and the type's export unit is not a separator, boxes above the
        /// separator (below it when isFlip is set) go into previous instead of total. For a
        /// separator-unit type, the accumulated previous is added to this total, so an amount
        /// carried over from earlier calls is reported with it.
        /// </summary>
        public double GetDistressArea(string distressType,ref double previous)
        {
            double total = 0;
            Type type = Configuration.Get(distressType);
            bool IsSeperator = isContainSeperator();

            for (int j = 0; j < DistressCount; j++)
            {
				Box db = GetDistress(j);
                if (db != null)
                {
                    if (db.DistressType.ToString().Equals(distressType))
                    {
                        // "Above" means a smaller center Y than that of the first separator box in
                        // the list.
                        if (IsSeperator && !Configuration.ExportUnit(type.Name).ToLower().Contains("separator") && !isFlip && isDistressAboveSeperator(db))
                            previous += db.DistressValue(width, height);
                        else if (IsSeperator && !Configuration.ExportUnit(type.Name).ToLower().Contains("separator") && isFlip && !isDistressAboveSeperator(db))
                            previous += db.DistressValue(width, height);
                        else
                            total += db.DistressValue(width, height);
                    }
                }
            }

            if (Configuration.ExportUnit(type.Name).ToLower().Contains("separator"))
            {
                total += previous;
            }
            return total;
        }

        public ArrayList RaterList()
        {
            ArrayList raterlist = new ArrayList();
            for (int i = 0; i < DistressCount; i++)
            {
				Box d = GetDistress(i);  
				if (d != null)
                {
                    if (!raterlist.Contains(d.Rater))
                        raterlist.Add(d.Rater);
                }
            }

            return raterlist;
        }

        public ArrayList DistressList()
        {
            ArrayList distresslist = new ArrayList();
            for (int i = 0; i < DistressCount; i++)
            {
				Box d = GetDistress(i);  
				if (!distresslist.Contains(d.DistressType))
                    distresslist.Add(d.DistressType);
            }
            return distresslist;
        }

        public DateTime LastModified()
        {
            // Year 1000 is the floor returned when there are no boxes; any later box Date replaces
            // it.
            DateTime lmtime = new DateTime(1000, 1, 1);
            for (int i = 0; i < DistressCount; i++)
            {
				Box d = GetDistress(i);  
				if (d != null)
                {
                    if (lmtime.CompareTo(d.Date) < 0)
                        lmtime = d.Date;
                }
            }
            return lmtime;
        }

        /// <summary>
        /// Case-insensitive substring match on DistressType; a name made only of spaces matches
        /// nothing.
        /// </summary>
        public bool isContainDistress(string distress)
        {
            if (distress.Replace(" ", "") == "")
                return false;

            for (int i = 0; i < DistressCount; i++)
            {
				Box db = GetDistress(i);
				if (db != null)
                {
                    if (db.DistressType.ToLower().Contains(distress.ToLower()))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the center of the first matching box, with Y mirrored as 1 - Y when flip is
        /// true; (-1, -1) means no match or a blank name.
        /// </summary>
        public PointF DistressLocation(string distress, bool flip)
        {
            if (distress.Replace(" ", "") == "")
                return new PointF(-1, -1);

            for (int i = 0; i < DistressCount; i++)
            {
				Box db = GetDistress(i);  
				if (db.DistressType.ToLower().Contains(distress.ToLower()))
                {
                    if (!flip)
                        return db.CenterPoint;
                    else
					    return new PointF(db.CenterPoint.X, 1- db.CenterPoint.Y);
                }
            }

            return new PointF(-1, -1);
        }

        /// <summary>
        /// Decides from the first separator box in the list only, and returns false if there is
        /// none.
        /// </summary>
        public bool isDistressAboveSeperator(Box b)
        {
            for (int i = 0; i < distress.Count; i++)
            {
                Box d = GetDistress(i);
                if (Configuration.ExportUnit(d.Type.Name).ToLower().Contains("separator"))
                {
                    if (b.CenterPoint.Y < d.CenterPoint.Y)
                        return true;
                    else
                        return false;
                }
            }
            return false;
        }

        public bool isContainSeperator()
        {
            for (int i = 0; i < distress.Count; i++)
            {
                Box d = GetDistress(i);
                if (d != null)
                {
                    if (Configuration.ExportUnit(d.Type.Name).ToLower().Contains("separator"))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike DistressLocation, the mirroring here follows the static isFlip flag rather than a
        /// parameter.
        /// </summary>
        public PointF SeperatorLocation()
        {
            for (int i = 0; i < distress.Count; i++)
            {
                Box d = GetDistress(i);
                if (Configuration.ExportUnit(d.Type.Name).ToLower().Contains("separator"))
                {
                    if (!isFlip)
                        return d.CenterPoint;
                    else
                        return new PointF(d.CenterPoint.X, 1 - d.CenterPoint.Y);
                }
            }
            return new PointF(-1, -1);
        }

        #endregion


        public void DrawDistress(Bitmap bitmap, RotateFlipType rotate, Point shift)
        {
            for (int i = 0; i < DistressCount; i++)
            {
                if (GetDistress(i) != null)
                    GetDistress(i).DrawDistressBox(bitmap, rotate, shift);
            }
        }

        /// <summary>
        /// Same as the shifted overload with a shift of (0, 0).
        /// </summary>
        public void DrawDistress(Bitmap merge, RotateFlipType rotate)
        {
            for (int i = 0; i < DistressCount; i++)
            {
                if (GetDistress(i) != null)
                    GetDistress(i).DrawDistressBox(merge, rotate, new Point(0, 0));
            }
        }

        /// <summary>
        /// Chooses a colour from the share of the frame covered: below 0.25 transparent, below 0.5
        /// light yellow, below 0.75 orange-red, otherwise red. For example, an area of 0.6 × width
        /// × height gives OrangeRed.
        /// </summary>
        public override System.Drawing.Color GPSColor
        {
            get
            {
                double ratio = GetDistressArea() / (width * height);
                if (ratio < 0.25)
                    return System.Drawing.Color.Transparent;
                else if (ratio < 0.5)
                    return System.Drawing.Color.LightGoldenrodYellow;
                else if (ratio < 0.75)
                    return System.Drawing.Color.OrangeRed;
                else
                    return System.Drawing.Color.Red;
            }
        }
    }
}
