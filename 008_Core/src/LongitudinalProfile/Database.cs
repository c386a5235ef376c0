/*
 * Stores longitudinal profile records, each a lane value plus an array of profile readings under a
 * key, and builds the playback, calibration and faulting-export views over them. Playback turns
 * every element into one chart series per column, labelled on the x axis with odometer distances,
 * and keeps the lists in private fields after the first build. Playback and calibration lookups go
 * from a key to a pavement camera key and back through the odometer, shifted by the stored
 * JointOffset. The faulting export finds joints in the distress database, places each joint on
 * this profile by distance, and averages the elements' maxima on either side of it within a range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Core.Data;
using Core.Enum;
using Convert = System.Convert;
using Drawing;
using Core.Project;

namespace Core.LongitudinalProfile
{
    /// <summary>
    /// Calibration settings (JointOffset, IsFlip, FaultingDistance, JointKeyword) are not fields;
    /// they are stored as string properties of the database through AddProperties and
    /// GetProperties.
    /// </summary>
    public class Database : AbDatabase
    {
        public override System.Drawing.Bitmap Icon
        {
            get { return Drawing.Images.Open(System.Windows.Forms.Application.StartupPath + @"\db_ico\ico_profile.png"); }
        }

        public override DatabaseType DatabaseType
        {
            get { return DatabaseType.LongitudinalProfile; }
        }

        public override AbElement ElementExample
        {
            get { return new Element("", ""); }
        }

        /// <summary>
        /// One list per chart column: index 0 holds lane values and 1..n hold each Profile entry.
        /// xbar holds the x-axis labels and s the series names. NewPlaybackView fills them once and
        /// reuses them while they are non-null.
        /// </summary>
        private System.Collections.ArrayList[] a = null;
        private System.Collections.ArrayList xbar = null;
        private string[] s = new string[0];

        public Database(): base()
        {
            description = "This file contains longitudinal profile information.";
            Element.Reset();
        }

        public override bool IsDatabase(FileInfo file)
        {
            // Both tests must pass. The name must contain the enum name, and that match is
            // case-sensitive; only the extension is lower-cased before matching.
            return file.Name.Contains(DatabaseType.ToString()) && file.Extension.ToLower().Contains(Extension);
        }

        public override void ClearExtraSetting()
        {
            Element.Reset();
        }

        public override void Config(Dictionary<string, string> prop)
        {
            throw new NotImplementedException();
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
            throw new NotImplementedException();
        }

        protected override void SetInitValue(string[] substring)
        {
            throw new NotImplementedException();
        }

        protected override bool SetElement(int index)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// substring[0] is the target index and [1], [2] go to the Element constructor. A
        /// non-numeric index or a too-short array is caught and reported as false.
        /// </summary>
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

        protected override bool SetElement2(string filenameAndLine)
        {
            throw new NotImplementedException();
        }

        protected override bool FileNotExisted()
        {
            throw new NotImplementedException();
        }

        public override bool CanPlayback
        {
            get { return true; }
        }

        protected override void NewPlaybackView(Project.AbTrack2 track, System.ComponentModel.BackgroundWorker background)
        {
            playbackView = new GraphView();

            // Nothing in this class sets these fields back to null, so later calls reuse the first
            // build and skip the progress loop.
            if (a == null && xbar == null)
            {
                // The column count comes from the first element only. A Profile of length 4 gives
                // 5 columns, the lane plus four profiles, so every element needs at least that
                // many readings. With no elements only the lane column exists.
                int laneCount = 1; // 0 for lane
                if (Count > 0)
                    laneCount = ((Element)Get(0)).Profile.Length + 1;

                s = new string[laneCount];
                a = new System.Collections.ArrayList[laneCount];
                xbar = new System.Collections.ArrayList();
                for (int i = 0; i < a.Length; i++)
                {
                    a[i] = new System.Collections.ArrayList();
                    s[i] = NORRETO.Number.ToNumericalString(i) + " Profile";
                }
                // Column 0 was named in the loop like the others and is renamed here.
                s[0] = "Lane Profile";

                for (int d = 0; d < Count; d++)
                {
                    // The percentage is taken before element d is read, e.g. d = 50 of Count = 200
                    // reports 25.
                    background.ReportProgress((int)((double)d / (double)Count * 100));

                    Element ele = (Element)Get(d);
                    a[0].Add(ele.Lane);
                    for (int i = 1; i < a.Length; i++)
                        a[i].Add(ele.Profile[i - 1]);

                    // Labels are added only when an odometer database exists. Otherwise xbar stays
                    // empty while the series still get every element. Each label is the key's
                    // distance times 1000, formatted with three decimals.
                    if (track.SurveyDatabase.OdoDB != null)
                        xbar.Add((track.SurveyDatabase.OdoDB.GetDistance(ele.Key) * 1000).ToString("N3"));
                }
            }

            // Every column becomes its own series, and the x labels and ShowData follow once all
            // series are in.
            for (int i = 0; i < a.Length; i++)
                ((GraphView)playbackView).Add(a[i], s[i]);
            ((GraphView)playbackView).AddXBar(xbar);
            ((GraphView)playbackView).ShowData();
        }

        /// <summary>
        /// Override this method if the sequence is different with database.
        /// </summary>
        protected override void ShowPlaybackData(AbTrack2 track, int index, long key)
        {
            // A given index is used as is. If both index and key are -1, -1 goes straight to
            // ShowDataAt.
            if (index != -1)
            {
            }
            else if (key != -1 && track.SurveyDatabase.OdoDB == null)
            {
                // Without odometer data there is no distance to offset, so the key is shown.
                index = FindIndex(key, 0);
            }
            else if (key != -1)
            {
                // The key is moved to the start key of its merged pavement image and turned into a
                // distance, then JointOffset/1000 is added and the result turned back into a key.
                // For example, distance 120.5 with JointOffset 2 looks up 120.502.
                long pKey = Devices.Camera.Database.PavementMergeBeginKey(key, 0); //Current pavement key
                double currDistance = track.SurveyDatabase.OdoDB.GetDistance(pKey);
                long lKey = track.SurveyDatabase.OdoDB.GetKey(currDistance + JointOffset / 1000); //Laser key
                index = FindIndex(lKey, 0);
            }

            ((GraphView)playbackView).ShowDataAt(index);
        }

        public override void AddImportElement(long key, string[] value, Dictionary<string, int> indexes)
        {
            Add2(new Element(key, value, indexes));
        }

        /// <summary>
        /// Calibration counts as needed until both JointOffset and IsFlip have been stored;
        /// FaultingDistance and JointKeyword are not checked.
        /// </summary>
        public override bool IsCalibrationNeeded
        {
            get { return !ContainProperty("JointOffset") || !ContainProperty("IsFlip"); }
        }

        public double JointOffset
        {
            get { return NORRETO.String.Numeric(GetProperties("JointOffset")); }
            set { AddProperties("JointOffset", value.ToString()); }
        }

        public bool IsFlip
        {
            get { return NORRETO.String.Bool(GetProperties("IsFlip")); }
            set { AddProperties("IsFlip", value.ToString()); }
        }

        public double FaultingDistance
        {
            get { return NORRETO.String.Numeric(GetProperties("FaultingDistance")); }
            set { AddProperties("FaultingDistance", value.ToString()); }
        }

        public string JointKeyword
        {
            get { return GetProperties("JointKeyword"); }
            set { AddProperties("JointKeyword", value); }
        }

        public override bool CanCalibrate
        {
            get { return true; }
        }

        /// <summary>
        /// The view is built only with an odometer database and a first pavement database that has
        /// calibration; otherwise a message box is shown and calibrateView is not set. This
        /// database, and the rating database if present, are opened before the Calibration view
        /// reads them.
        /// </summary>
        protected override void NewCalibrateView(Project.AbTrack2 track, System.ComponentModel.BackgroundWorker background)
        {
            if (track.SurveyDatabase.OdoDB == null)
            {
                System.Windows.Forms.MessageBox.Show("No Distance Data");
            }
            else if (Devices.Camera.Database.PavementDatabases.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("No Pavement Data");
            }
            else if (Devices.Camera.Database.PavementDatabases.Length <= 0)
            {
                System.Windows.Forms.MessageBox.Show("No Pavement Data");
            }
            else if (Devices.Camera.Database.PavementDatabases[0].Calibration == null)
            {
                System.Windows.Forms.MessageBox.Show("No Pavement Calibration Data");
            }
            else
            {
                Open(background);

                if (track.SurveyDatabase.RatingDB != null)
                    track.SurveyDatabase.RatingDB.Open(background);

                calibrateView = new Calibration(this, track.SurveyDatabase.OdoDB, Devices.Camera.Database.PavementDatabases[0].Calibration.ROISize.Height, track.SurveyDatabase.RatingDB);

                // The current element is shown at once by passing index -1 with its key.
                if (Get(current) != null)
                    ShowCalibrateData(track, -1, Get(current).Key);
            }
        }

        protected override void ShowCalibrateData(Project.AbTrack2 track, int index, long key)
        {
            // With only an index, the key is read from that element. If neither gives a key,
            // nothing is shown.
            if (key == -1)
            {
                if (Get(index) != null)
                    key = Get(index).Key;
            }

            if (key != -1)
            {
                long timeDiff;
                System.Drawing.Bitmap pavementBitmap = Core.Devices.Camera.Database.PavementMergeImage(key, out timeDiff, 0); //Current pavement key
                ((Calibration)calibrateView).ShowData(pavementBitmap, timeDiff);
            }
        }

        public override bool CanExport
        {
            get { return true; }
        }

        public override string ExportName
        {
            get { return "Faulting"; }
        }

        /// <summary>
        /// The dialog's array is positional: [0] laser-to-camera distance, [1] flip flag, [2]
        /// faulting range, [3] joint keyword. Items 0 and 2 must be boxed decimals for the casts.
        /// The summary scales [0] by 1000 for metres and [2] by 1000000 for millimetres, so 0.0005
        /// shows as ±500mm.
        /// </summary>
        public override object[] ExportParameter(out string text)
        {
            ExportFaultingParameter dlg = new ExportFaultingParameter(this, null);
            dlg.ShowDialog();

            object[] result = dlg.Parameter;

            text = "";
            if (result.Length >= 1)
                text += "Distance between laser\r\n and pavement camera\r\n is " + (decimal)result[0] * 1000 + "m.";
            if (result.Length >= 2 && NORRETO.String.Bool(result[1].ToString()))
                text += "\r\nFlip Horizontal";
            if (result.Length >= 3)
                text += "\r\nCalculate faulting range\r\n is ±" + (decimal)result[2] * 1000000 + "mm.";
            if (result.Length >= 4)
                text += "\r\nJoint keyword\r\n is " + result[3];

            return result;
        }

        public override object[] TrackExportParameter(Project.AbTrack2 track, System.ComponentModel.BackgroundWorker bw)
        {
            // This order, rating database then odometer database then pavement ROI size, is the
            // order ProcessedExportList reads them by position.
            Object[] p = new Object[]
            {
                track.SurveyDatabase.RatingDB,
                track.SurveyDatabase.OdoDB,
                Devices.Camera.Database.ROIMergePavementSize()
            };

            return p;
        }

        public override System.Collections.ArrayList ProcessedExportList(System.ComponentModel.BackgroundWorker backgroundWorker, object[] trackParameters, object[] staticParameters, string filename, int index)
        {
            Core.Distress.Database ratingDB = ((Core.Distress.Database)trackParameters[0]);
            Core.Devices.Odometer.Database odoDB = (Core.Devices.Odometer.Database)trackParameters[1];
            SizeF pavementSize = (SizeF)trackParameters[2];

            // These indexes follow ExportParameter's order, and item 1 must be a boxed bool.
            bool isFlip = (bool)staticParameters[1];
            double laserCameraDistance = NORRETO.String.Numeric(staticParameters[0].ToString());
            double calculateRange = NORRETO.String.Numeric(staticParameters[2].ToString());
            string jointKeyword = staticParameters[3].ToString();


            System.Collections.ArrayList result = new System.Collections.ArrayList();
            // A missing rating or odometer database shows a message and gives an empty list.
            if (ratingDB == null)
            {
                System.Windows.Forms.MessageBox.Show("Cannot Find Distres Database");
                return result;
            }
            else if (odoDB == null)
            {
                System.Windows.Forms.MessageBox.Show("Cannot Find Distance Database");
                return result;
            }

            // All three databases are opened before any Get or distance call.
            ratingDB.Open(backgroundWorker);
            odoDB.Open(backgroundWorker);
            this.Open(backgroundWorker);
            // lastIndex is passed by ref so FindIndex can carry its position from one joint to the
            // next.
            int lastIndex = 0;

            for (int i = 0; i < ratingDB.Count; i++)
            {
                backgroundWorker.ReportProgress((int)((double)i / (double)ratingDB.Count * 100));
                Core.Distress.DistressElement element = (Core.Distress.DistressElement)ratingDB.Get(i);

                // Only distress elements that contain the joint keyword produce a row.
                if (!element.isContainDistress(jointKeyword))
                    continue;

                PointF jointPosition = element.DistressLocation(jointKeyword, isFlip);

                long timeDiff;
                Core.Devices.Camera.Database.PavementMergeImage(element.Key, out timeDiff, 0);
                // Joint distance is the odometer distance for timeDiff, plus the laser-to-camera
                // distance, plus the joint's Y times the pavement height / 1000. For example, 100
                // + 0.002 + 500 × 2 / 1000 = 101.002.
                double jointDistance = odoDB.GetDistance(timeDiff) + laserCameraDistance + jointPosition.Y * pavementSize.Height / 1000;
                long jointKey = odoDB.GetKey(jointDistance); //Current joint key
                // A joint is skipped when its distance has no key, or when that key has no element
                // here.
                if (jointKey == -1)
                    continue;

                int index2 = FindIndex(jointKey, ref lastIndex, Count);
                if (index2 < 0)
                    continue;

                double maximum1 = 0;
                double maximum2 = 0;
                double count1 = 0;
                double count2 = 0;

                // This walks backward from index2 while elements exist and lie within
                // calculateRange of the joint, summing Maximum; the next loop walks forward the
                // same way. index2 is counted in both. With a range of 0.5 and elements at 100.6,
                // 100.8, 101.0, 101.2 and 101.4 around a joint at 101.0, each side counts 3.
                for (int k = index2;
                    Get(k) != null && Math.Abs(odoDB.GetDistance(Get(k).Key) - jointDistance) <= calculateRange;
                    k--, count1++)
                    maximum1 += ((Element)Get(k)).Maximum();
                for (int k = index2;
                    Get(k) != null && Math.Abs(odoDB.GetDistance(Get(k).Key) - jointDistance) <= calculateRange;
                    k++, count2++)
                    maximum2 += ((Element)Get(k)).Maximum();

                // The sums become averages. A side with no elements keeps 0.
                if (count1 != 0)
                    maximum1 /= count1;
                else
                    count1 = 0;
                if (count2 != 0)
                    maximum2 /= count2;
                else
                    count2 = 0;

                // Each row is keyed by the distress element and holds the text
                // "before,after,after-before".
                result.Add(new Data.Element(element.Key, "" + maximum1 + "," + maximum2 + "," + (maximum2 - maximum1)));
            }

            return result;
        }
    }
}
