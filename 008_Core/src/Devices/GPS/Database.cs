/*
 * Holds GPS records, each an Element pairing a long key with an NMEA message, as a read-only
 * database built on the AbDatabase hooks it overrides. Lines are parsed either as three fields or
 * as a '|' line whose second part holds eleven comma fields. After loading, a Map2 is built over
 * the records, and DrawQuickMap and playback draw from it. Queries run from key to position
 * (GetGPSPositiion, with Azimuth giving the heading) and back from position to key (GetIndex,
 * GetKey). A latitude of -1 marks a record without a fix, and the neighbour walks in
 * GetGPSPositiion and GetAngleRediant step over such records.
 */
namespace Core.Devices.GPS {
    public class Database : Core.Data.AbDatabase {
        /// <summary>
        /// Built only by DatabaseExtraSetting or DatabaseExtraSetting2; while it is null
        /// DrawQuickMap returns a blank bitmap.
        /// </summary>
        private Map2 map = null;

        public Database() {
            description = "This file contains GPS information.";
        }

        public override System.Drawing.Bitmap Icon {
            get {
                // Read from the db_ico folder under the application's start-up directory each time
                // the property is read.
                return Drawing.Images.Open(System.Windows.Forms.Application.StartupPath + "\\db_ico\\ico_gps.jpg");
            }
        }

        public override Core.Data.AbElement ElementExample {
            get { return new Element(); }
        }

        public override bool CanExport {
            get { return true; }
        }

        public override Core.Enum.DatabaseType DatabaseType {
            get { return Core.Enum.DatabaseType.GPS; }
        }

        public override string Extension {
            get { return ".gps"; }
        }


        /// <summary>
        /// Case-insensitive substring test, so ".GPS" matches, and so does any extension that
        /// contains ".gps".
        /// </summary>
        public override bool IsDatabase(System.IO.FileInfo file) {
            return file.Extension.ToLower().Contains(this.Extension);
        }

        public override void Config(System.Collections.Generic.Dictionary<string, string> prop) { }

        /// <summary>
        /// Uses the first two fields of the split line; fewer than two fields throw.
        /// </summary>
        protected override void SetInitValue(string[] substring) {
            initValue = new Element(substring[0], substring[1]);
        }

        /// <summary>
        /// Only a line of exactly three fields is stored, at the index given by its first field;
        /// any other field count is skipped but still returns true. False comes back only when the
        /// conversion or Set throws, e.g. for a non-numeric index.
        /// </summary>
        protected override bool SetElement(string[] substring) {
            try {
                if (substring.Length == 3) Set(System.Convert.ToInt32(substring[0]), new Element(substring[1], substring[2]));
                return true;
            }
            catch {
                return false;
            }
        }

        protected override bool SetElement2(string line) {
            // Takes the text after the first '|' and splits it on commas, so the line must contain
            // a '|'.
            string[] sss = line.Split('|')[1].Split(',');
            // Eleven fields are required, and a first field of "UniqueKey" marks the header row,
            // which is rejected. Field 1 becomes the element's key argument and fields 2 to 10 go
            // into the NMEA message; field 0 is not read.
            if (sss.Length == 11 && !sss[0].Equals("UniqueKey")) {
                this.InsertSortBackward(new Element(sss[1], new NMEA.Unknown(sss[2], sss[3], sss[4], sss[5], sss[6], sss[7], sss[8], sss[9], sss[10])));
                return true;
            }
            return false;
        }

        protected override void ConvertDatabase() {
        }

        protected override bool DatabaseExtraSetting() {
            // Loaded GPS data is made read-only and a new Map2 is built over this database with
            // the base class's worker; DatabaseExtraSetting2 does the same steps without a result.
            isReadOnly = true;
            map = new Map2(this);
            map.Add(this, base.openbw);
            return true;
        }

        protected override void DatabaseExtraSetting2() {
            isReadOnly = true;
            map = new Map2(this);
            map.Add(this, base.openbw);
        }

        protected override bool FileNotExisted() {
            return false;
        }

        public override void ClearExtraSetting() {
            // Resets state held by the Element type itself, not by this instance.
            Element.Reset();
        }


        /// <summary>
        /// Returns the heading in degrees, 0 to 360, from (hlat, hlong) to (dlat, dlong).
        /// 57.29577951308 is degrees per radian.
        /// </summary>
        private double Azimuth(double hlat, double hlong, double dlat, double dlong) {

            // t1 - t2 equals hlong - dlong; the 720 offset cancels out.
            double t1 = 720 - dlong;
            double t2 = 720 - hlong;
            double distance = t1 - t2;

            // A longitude gap over 180 degrees crosses the ±180 meridian, so dlong is shifted by
            // 360. Example: hlong 179 and dlong -179 give distance 358; dlong becomes 181 and
            // distance becomes -2.
            if (System.Math.Abs(distance) > 180) {
                if (dlong < 0 && hlong > 0) dlong = dlong + 360;
                if (hlong < 0 && dlong > 0) dlong = dlong - 360;
                t1 = 720 - dlong;
                t2 = 720 - hlong;
                distance = t1 - t2;
            }

            // Central angle between the two points, in radians, by the spherical law of cosines.
            double dist = System.Math.Acos(System.Math.Cos(distance / 57.29577951308) * System.Math.Cos(dlat / 57.29577951308) * System.Math.Cos(hlat / 57.29577951308)
                + System.Math.Sin(hlat / 57.29577951308) * System.Math.Sin(dlat / 57.29577951308));

            double cosaz2 = System.Math.Sin(dlat / 57.29577951308) - System.Math.Cos(dist) * System.Math.Sin(hlat / 57.29577951308);
            double den = System.Math.Sin(dist) * System.Math.Cos(hlat / 57.29577951308);
            double cosAzimuth = cosaz2 / den;
            // Rounding can push the ratio just past ±1, where Acos would return NaN, so it is
            // clamped.
            if (cosAzimuth > 1) cosAzimuth = 1;
            if (cosAzimuth < -1) cosAzimuth = -1;
            double azimuth2 = System.Math.Acos(cosAzimuth) * 57.29577951308;

            //right, left == reverse
            double azimuth;
            // Acos only gives 0 to 180; when t2 < t1 the destination lies west (dlong < hlong), so
            // the angle is mirrored into 180 to 360. Example: due west comes out of Acos as 90 and
            // becomes 270.
            if (t2 < t1) azimuth = 360 - azimuth2;
            else azimuth = azimuth2;

            return azimuth;

        }
        /// <summary>
        /// Interpolates position linearly between the nearest valid fixes before and after the key.
        /// Latitude -1 marks a record with no fix. If the key is not found all outputs are 0; azi
        /// is -1 when there is no earlier or later fix.
        /// </summary>
        public void GetGPSPositiion(long key, out double lat, out double lon, out double azi) {
            // FindIndex locates the record for key; when Contains rejects that index, all three
            // outputs are 0.
            int i = FindIndex(key, 0);

            if (Contains(i) == false) {
                lat = 0;
                lon = 0;
                azi = 0;
            }
            else {

                NMEA.NMEAMessage pre;

                // Walks back from the found record to the nearest one with a fix; the loop leaves
                // i one below that record, hence the i++ after it.
                do {
                    pre = Get(i) != null ? (Get(i) as Element).NMEA : null;
                    i--;
                } while (pre == null || (pre.Latitude == -1 && i >= 0));
                i++;

                // pre is the last record, so there is nothing later to interpolate towards.
                if (i == Count - 1) {
                    lat = pre.Latitude;
                    lon = pre.Longitude;
                    azi = -1;
                    return;
                }

                // Key of pre, the lower end of the interpolation.
                long pk = Get(i).Key;

                NMEA.NMEAMessage pst;
                // Walks forward to the next record with a fix, stopping at the last record if none
                // has one.
                do {
                    i++;
                    pst = Get(i) != null ? (Get(i) as Element).NMEA : null;
                } while (pst == null || (pst.Latitude == -1 && i < Count - 1));

                if (pst.Latitude == -1) {
                    lat = pre.Latitude;
                    lon = pre.Longitude;
                    azi = -1;
                    return;
                }

                // No fix before the key, so the later position is returned without a heading.
                if (pre.Latitude == -1) {
                    lat = pst.Latitude;
                    lon = pst.Longitude;
                    azi = -1;
                    return;
                }

                long nk = Get(i).Key;
                // Fraction of the way from pre to pst. Example: pk 100, nk 200 and key 150 give w
                // 0.5, the midpoint; when key equals pk, w is 0 and pre's own position comes back.
                double w = (key - pk) / (double)(nk - pk);
                lat = pre.Latitude + (pst.Latitude - pre.Latitude) * w;
                lon = pre.Longitude + (pst.Longitude - pre.Longitude) * w;
                // The heading runs from the earlier fix to the later one.
                azi = Azimuth(pre.Latitude, pre.Longitude, pst.Latitude, pst.Longitude);
            }
        }

        /// <summary>
        /// Linear scan for the record nearest to (lat, lon); on a tie the lower index is kept.
        /// Returns -1 when no record is nearer than 999999.
        /// </summary>
        public int GetIndex(double lat, double lon) {
            double distance = 999999;
            int index = -1;
            for (int i = 0; i < Count; i++) {
                Element element = Get(i) as Element;
                double d = FENNEVAN.Algebra.Point2PointDistance(lat, lon, element.NMEA.Latitude, element.NMEA.Longitude);
                if (d < distance) {
                    distance = d;
                    index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// Maps a coordinate back to a key: the nearest record's key, or a key interpolated along
        /// the segment to a neighbour when the point lies on that segment.
        /// </summary>
        public long GetKey(double lat, double lon) {
            int index = GetIndex(lat, lon);

            Element e1 = Get(index) as Element;
            Element e2 = index + 1 < Count ? Get(index + 1) as Element : null;

            // The segment to the next record is tried first, then the one to the previous record;
            // if the point lies on neither, the nearest record's key is returned unchanged.
            if (e2 == null || !FENNEVAN.Algebra.PointInALine(lat, lon, e1.NMEA.Latitude, e1.NMEA.Longitude, e2.NMEA.Latitude, e2.NMEA.Longitude)) {
                e2 = index > 0 ? Get(index - 1) as Element : null;
                if (e2 == null || !FENNEVAN.Algebra.PointInALine(lat, lon, e1.NMEA.Latitude, e1.NMEA.Longitude, e2.NMEA.Latitude, e2.NMEA.Longitude)) return Get(index).Key;
            }


            //calculate cloesest key.
            double d1 = FENNEVAN.Algebra.Point2PointDistance(lat, lon, e1.NMEA.Latitude, e1.NMEA.Longitude);
            double d2 = FENNEVAN.Algebra.Point2PointDistance(lat, lon, e2.NMEA.Latitude, e2.NMEA.Longitude);
            // The key gap is split in proportion to the distances. Example: d1 1 and d2 3 give p
            // 0.25, so keys 1000 and 1400 give 1100. When e2 is the previous record the key
            // difference is negative and the result falls below e1's key.
            double p = d1 / (d1 + d2);
            return e1.Key + (long)((e2.Key - e1.Key) * p);
        }

        public System.Drawing.PointF GetPoint(long key) {
            // Latitude goes in X and longitude in Y, and the heading is dropped. A key that is not
            // found gives (0, 0).
            double lat = -1, lon = -1, azi = -1;
            this.GetGPSPositiion(key, out lat, out lon, out azi);
            return new System.Drawing.PointF((float)lat, (float)lon);

        }

        /// <summary>
        /// Slope angle in radians, between -π/2 and π/2, of the line from the nearest fix before
        /// index to the nearest fix after it. Example: pre (0, 0) and post (1, 1) give Atan(1),
        /// π/4.
        /// </summary>
        public double GetAngleRediant(int index) {
            // Index is clamped to 1..Count-2 so that a record exists on each side.
            if (index < 1) index = 1;
            if ((index) > (Count - 2)) index = Count - 2;

            //Pre
            int i = index;
            NMEA.NMEAMessage pre = null;
            do {

                // The backward walk stops once i reaches 1, so index 0 is examined only when index
                // itself is 1.
                i--;
                pre = (Get(i) as Element).NMEA;
            } while (pre.Latitude == -1 && i > 1);
            if ((pre == null) || pre.Latitude == -1) return 0;


            //Post
            i = index;
            NMEA.NMEAMessage post = null;
            do {
                // The forward walk goes no further than the last record, Count - 1.
                i++;
                post = (Get(i) as Element).NMEA;
            } while (post.Latitude == -1 && i < Count - 1);
            if ((post == null) || post.Latitude == -1) return 0;

            //Calculate Angle
            if (post.Longitude == pre.Longitude) return 0;
            // The angle of the latitude/longitude slope; returns 0 for a vertical step or when
            // either side has no fix.
            return System.Math.Atan((post.Latitude - pre.Latitude) / (double)(post.Longitude - pre.Longitude));
        }

        public Map2 Map {
            get { return map; }
        }

        /// <summary>
        /// The overloads default to a 100 by 100 image without the location string and take the
        /// element at the current position, an index or a key.
        /// </summary>
        public System.Drawing.Bitmap DrawQuickMap() {
            return DrawQuickMap(Get(current) as Element, 100, 100, false);
        }
        public System.Drawing.Bitmap DrawQuickMap(int index) {
            return DrawQuickMap(Get(index) as Element, 100, 100, false);
        }
        public System.Drawing.Bitmap DrawQuickMap(long key) {
            return DrawQuickMap(Get(key) as Element, 100, 100, false);
        }
        public System.Drawing.Bitmap DrawQuickMap(long key, int width, int height, bool isDrawLocationString) {
            return DrawQuickMap(Get(key) as Element, width, height, isDrawLocationString);
        }
        /// <summary>
        /// Without a map the result is a blank bitmap of the requested size; a null element gives
        /// map.GetImage() with no arguments; otherwise the image is requested for the element's
        /// key, with this database's unique name as the only name.
        /// </summary>
        public System.Drawing.Bitmap DrawQuickMap(Element element, int width, int height, bool isDrawLocationString) {
            if (map != null) {
                if (element != null) {
                    return map.GetImage(element.Key, width, height, new string[] { this.UniqueName });
                }
                else
                    return map.GetImage();
            }
            else
                return new System.Drawing.Bitmap(width, height);
        }

        public override bool CanPlayback {
            get { return true; }
        }

        protected override void NewPlaybackView(Core.Project.AbTrack2 track, System.ComponentModel.BackgroundWorker background) {
            // A new POP.View is made for each playback track; ShowPlaybackData casts playbackView
            // to POP.View, so this view must be created first.
            playbackView = new POP.View(track);
        }

        protected override void ShowPlaybackData(Core.Project.AbTrack2 track, int index, long key) {
            // A key of -1 means only an index was given, so the key is taken from that record; the
            // view then shows the interpolated point from GetPoint.
            if (key == -1 && Get(index) != null) key = Get(index).Key;
            ((POP.View)playbackView).ShowData(GetPoint(key));
        }
    }
}
