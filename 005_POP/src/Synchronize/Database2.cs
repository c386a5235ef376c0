/*
 * Builds and stores a synchronization index: points spaced at a fixed distance along the odometer
 * run, each holding the matching record index in every device database of the survey, plus
 * distance, speed, GPS position, station and, when an IRI file exists, an IRI value. SyncIndex
 * drives the build: it resets state, stores the device names as the header, creates the file, lays
 * out the points, then AssignIndex and the IRI pass fill them in. The header and the isSync flag
 * are stored properties, read back by DatabaseExtraSetting when a file is opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using Core;
using Core.Data;
using Core.Devices;
using Core.Project;
using Core.Enum;
using Convert = System.Convert;

using FENNEVAN;

namespace POP.Synchronize
{
    public class Database2:AbDatabase
    {
        #region AbDatabase Abstract
        public override Bitmap Icon
        {
            get { throw new NotSupportedException(); }
        }
        public override Core.Data.AbElement ElementExample
        {
            get { return new Element2(0); }
        }
        public override DatabaseType DatabaseType
        {
            get { return DatabaseType.Synchronize; }
        }
        public override string Extension
        {
            get { return ".index"; }
        }
        public override void ClearExtraSetting()
        {
            IsSync = false;
        }
        public override void Config(Dictionary<string, string> prop)
        {
            throw new NotSupportedException();
        }
        protected override void ConvertDatabase()
        {
            // Assigns the field rather than IsSync, so the stored isSync property is not
            // rewritten.
            isSync = false;
        }
        protected override bool DatabaseExtraSetting()
        {
            // A file saved under a version other than 2.8 loads as unsynchronized; otherwise the
            // header and the flag come from the stored properties.
            if (fileVersion != databaseVersion) IsSync = false;
            else
            {
                Element2.HeaderString=GetProperties("Header");
                IsSync = Convert.ToBoolean(GetProperties("isSync"));
            }

            return true;
        }
        protected override void DatabaseExtraSetting2()
        {
            throw new NotSupportedException();
        }
        protected override bool FileNotExisted()
        {
            // Creates an empty index at the expected path and returns false, leaving the flag
            // cleared until SyncIndex runs.
            New(fileInfo.FullName);
            isSync = false;
            return false;
        }
        protected override bool SetElement(int index)
        {
            throw new NotSupportedException();
        }
        protected override bool SetElement(string[] substring)
        {
            try
            {
                // Field 0 is the element's position and fields 1 and 2 build the element; a
                // non-numeric position or fewer than three fields returns false.
                Set(Convert.ToInt32(substring[0]), new Element2(substring[1], substring[2]));
                return true;
            }
            catch { return false; }
        }
        protected override bool SetElement2(string filenameAndLine)
        {
            throw new NotSupportedException();
        }
        protected override void SetInitValue(string[] substring)
        {
            throw new NotSupportedException();
        }
        #endregion
        #region Syncronize
        private bool isSync;
        public Database2()
        {
            description = "This file contains Syncronize information.";
            IsSync = false;

            databaseVersion = 2.8;
        }
        public bool IsSync
        {
            get { return isSync; }
            // Unlike direct writes to isSync, the setter also stores the flag as a property.
            set
            {
                isSync = value;
                AddProperties("isSync", isSync.ToString());
            }
        }
        public void SyncIndex(SurveyDatabase2 surveyDB, Info projectInfo, double distanceMeter,System.ComponentModel.BackgroundWorker bw)
        {
            // Zero means no interval was given, so the user is asked, with 100 offered; text that
            // is not a number throws here.
            if (distanceMeter == 0)
            {
                Forms.InputBoxResult input = Forms.InputBox.Show("Enter Synchronize Interval (Meter)","Interval","100");
                distanceMeter = Convert.ToDouble(input.Text);

            }
            // Points are laid one interval apart, so only a positive interval reaches the end.
            if (distanceMeter <= 0) throw new ArgumentException("The interval must be more than 0 m.");

            ClearData();
            ClearExtraSetting();
            
            Element2.Header = surveyDB.GetDatabaseUniqueNameList();
            AddProperties("Header", Element2.HeaderString);
            fileVersion = databaseVersion;

            New(projectInfo.ProjectIndexSyncInfoFilename);

            // With 100 m the step becomes 0.1, and for an odometer total of 2.35 the points fall
            // at 0, 0.1 … 2.3, 24 in all.
            distanceMeter /= 1000;

            Core.Devices.Odometer.Database od = surveyDB.Get(DatabaseType.Odometer) as Core.Devices.Odometer.Database;
            // Without an odometer database the new index stays empty and IsSync stays false from
            // the reset above.
            if (od == null) return;
            for (double distance = od.GetDistance(), d = 0; d < distance; d += distanceMeter)
            { if(bw!=null)bw.ReportProgress((int)(d/distance*100),"Synchronize Index.");  datalist.Add(new Element2(od.GetKey(d))); }


            AssignIndex(surveyDB,bw);
            ExtraSyncronizeData(surveyDB);
            // Stored again because the IRI pass can append a name to the header after it was first
            // stored.
            AddProperties("Header", Element2.HeaderString);
            IsSync = true;
            
        }
        public void SyncIndex(SurveyDatabase2 surveyDB,Info projectInfo)
        {
        }
        private void AssignIndex(SurveyDatabase2 surveyDB,System.ComponentModel.BackgroundWorker  bw)
        {
            // Holds one search start per device, all beginning at 0 and carried from point to
            // point.
            int[] distanceArrayIndex = new int[surveyDB.Count];
            int z = 0;
            Core.Devices.Odometer.Database Odometerdb = surveyDB.Get(DatabaseType.Odometer) as Core.Devices.Odometer.Database;
            Core.Devices.GPS.Database GPSdb = surveyDB.Get( DatabaseType.GPS) as Core.Devices.GPS.Database;
            Core.Route.Database Routedb = surveyDB.Get(DatabaseType.Reference) as Core.Route.Database;
            // Devices the project opened header-only are loaded before they are searched.
            for (int mj = 0; mj < surveyDB.Count; mj++) surveyDB.Get(mj).Open(bw);
            
            for (int i = 0; i < Count; i++)
            {
                if (bw != null) bw.ReportProgress((int)((double)i/(double)Count*100),"Assign Index");

                Element2 element = (Element2)Get(i);
                for (int mj = 0; mj < surveyDB.Count; mj++)
                {
                    AbDatabase device = surveyDB.Get(mj);
                    // The search for each instrument starts one before the index found for the
                    // previous point, because that record can lie after the next point; points
                    // must be in increasing distance order for the scan to move forward.
                    int k = device.FindIndex(element.Key, distanceArrayIndex[mj]);
                    // With k = 5 the next search starts at 4; any result below 1, including a
                    // negative one, restarts at 0.
                    distanceArrayIndex[mj] = k < 1 ? 0 : k - 1;
                    element.SetIndex(surveyDB.GetUniqueName(mj), k);
                }
                element.Distance = Odometerdb.GetDistance(element.Key, ref z);
                element.Speed = Odometerdb.GetSpeed(element.Key, ref z);
                element.GPSCoordinate = GPSdb.GetPoint(element.Key);
                // The decimal point becomes a plus sign, so 12.345 is stored as "12+345".
                element.STA = Routedb.GetSTA(Odometerdb, element.Key).ToString("0.000").Replace('.', '+');

                Set(i, element);
            }
            System.Windows.Forms.MessageBox.Show("Sync Database");
        }
        private void ExtraSyncronizeData(SurveyDatabase2 surveyDB)
        {
            SyncBumpIntegrator(surveyDB.GetFilename(Core.Configuration.UniqueName(DatabaseType.IRI, null)));
        }

        private void SyncBumpIntegrator(string filename)
        {
            if (!File.Exists(filename)) return;

            // The IRI name joins the header only when the file exists, so an index without IRI
            // data has no such column.
            Element2.Header.Add(Core.Configuration.UniqueName(DatabaseType.IRI, null));

            Core.Devices.IRI.Database bumpIntegrator = new Core.Devices.IRI.Database();
            ((AbDatabase)bumpIntegrator).Open(filename, null, openlog);

            // Each value covers the stretch from point i to point i+1, so the last point gets
            // none. Distances 1.0 and 1.1 with speeds 40 and 60 give a length of 0.1 and a speed
            // of 50.
            for (int i = 0; i < Count - 1; i++)
            {
                Element2 element_i = (Element2)Get(i);
                Element2 element_i1 = (Element2)Get(i + 1);
                
                double iri = bumpIntegrator.GetIRIAbsoluteValue(element_i.Key, element_i1.Key, element_i1.Distance - element_i.Distance,(element_i.Speed+element_i1.Speed)/2);

                element_i.SetValue(Core.Configuration.UniqueName(DatabaseType.IRI, null),iri);

                Set(i, element_i);
                
            }

        }
        /// <summary>
        /// Mean gap between consecutive point distances: 0, 0.1 and 0.2 give 0.2 / 2 = 0.1. With
        /// one point it divides 0 by 0 and returns NaN.
        /// </summary>
        public double FindAveSyncInterval()
        {
            double sumdistance = 0;
            for (int i = 0; i < Count - 1; i++)
            {
                Element2 element_i = (Element2)Get(i);
                Element2 element_i1 = (Element2)Get(i + 1);

                sumdistance += element_i1.Distance - element_i.Distance;
            }

            return sumdistance / (Count - 1);
        }
        /// <summary>
        /// Linear scan for the point nearest the coordinate. Ties keep the earlier point, and it
        /// returns -1 when there are no points or none is closer than 999999.
        /// </summary>
        public int FindIndex(PointF gpsCoordinate)
        {
            double min = 999999;
            int index=-1;
            for (int i = 0; i < Count; i++)
            {
                Element2 elm = Get(i) as Element2;
                double d = Algebra.Point2PointDistance(gpsCoordinate, elm.GPSCoordinate);
                if (d < min)
                {
                    min = d;
                    index = i;
                }
            }
            return index;
        }
        public string Text()
        {
            string txt = "";

            // The time shown is the index file's last write time.
            txt += "Last Synchronize:\t" + NORRETO.DateTime.ToString(FileInfo.LastWriteTime);
            txt += "\r\n";
            txt += "Interval:\t\t"+FindAveSyncInterval().ToString("0.000")+" km.";
            txt += "\r\n";
            txt += "Number of Frames:\t" + Count + " Frames";

            return txt;
            
        }
        #endregion
    }
}
