/*
 * Stores and queries per-video calibration marks (a horizontal line, other lines and depth marks)
 * in one key/value file kept in a static field that every method shares. Each entry's key combines
 * either the fixed word Horizontal or a tick stamp with the video name, and its value is the
 * element's text form. Readers select entries by substring match on the name, check the stored
 * value's Type, and return sorted arrays. FindOrthogonalIndex, OrthogonalLinesCrossingPoint and
 * the range overload of GetDepth build on those arrays to locate a point between lines, intersect
 * the first two lines, or add up depth between two Y values.
 */
using System;
using System.Collections;
using Core.Devices.Camera;

namespace Core.Devices.Camera.AssetCalibration
{
    public class Configuration
    {
        private static FENNEVAN.Configurations config = new FENNEVAN.Configurations(Core.Configuration.AppDataFolder + "AssetCalibration.txt");
        static string Horizontal = "Horizontal";
        public static void Set(LineElement line)
        {
            // The horizontal line uses one fixed key per name so GetHorizontal can fetch it
            // directly; any other line gets a tick-stamp prefix, giving each save its own key.
            if (line.IsHorizontal)
                config.Set(Configuration.Horizontal + " " + line.Name, line.ToString());
            else config.Set(System.DateTime.Now.Ticks + " " + line.Name, line.ToString());
        }
        public static void Set(DepthElement depth)
        {
            //clear with 0
            if (depth.Depth == 0)
                Configuration.ClearDepth(depth.Name);
            config.Set(System.DateTime.Now.Ticks + " " + depth.Name, depth.ToString());
        }
        static void ClearDepth(string videoname)
        {
            // KeysList is read again on every pass, and i steps back after a delete so the same
            // position is checked again once the later keys move down.
            for (int i = 0; i < config.KeysList.Length; i++)
            {
                // Matching is by substring, so an entry is removed if its key contains the name
                // anywhere and its stored value reports the DepthElement type.
                if (config.KeysList[i].Contains(videoname) && new Element(config.Get(config.KeysList[i])).Type.Equals(typeof(DepthElement)))
                {
                    config.Delete(config.KeysList[i]);
                    i--;
                }
            }
        }
        public static void Clear(string videoname)
        {
            for (int i = 0; i < config.KeysList.Length; i++)
            {
                // Every entry whose key contains the name is removed, the horizontal line
                // included.
                if (config.KeysList[i].Contains(videoname))
                {
                    config.Delete(config.KeysList[i]);
                    i--;
                }
            }
        }
        public static LineElement GetHorizontal(string videoname)
        {
            string ret = config.Get(Configuration.Horizontal + " " + videoname);
            // An empty lookup result means no horizontal line is stored for this name.
            if (ret == "") return null;
            else return new LineElement(ret);
        }
        public static LineElement[] GetOrthogonalLines(string videoname)
        {
            ArrayList arr = new ArrayList();
            foreach (string s in config.Keys)
            {
                // The key test excludes the horizontal line, so only tick-stamped entries whose
                // value reports the LineElement type are returned.
                if (s.Contains(videoname) && !s.Contains(Configuration.Horizontal))
                {
                    Element e = new Element(config.Get(s));
                    if (e.Type.Equals(typeof(LineElement)))
                        arr.Add(new LineElement(config.Get(s)));
                }
            }
            arr.Sort(new CompareX());
            LineElement[] ret = new LineElement[arr.Count];
            arr.CopyTo(ret);
            return ret;
        }
        public static DepthElement[] GetDepth(string videoname)
        {
            ArrayList arr = new ArrayList();
            foreach (string s in config.Keys)
            {
                if (s.Contains(videoname) && !s.Contains(Configuration.Horizontal))
                {
                    Element e = new Element(config.Get(s));
                    if (e.Type.Equals(typeof(DepthElement)))
                        arr.Add(new DepthElement(config.Get(s)));
                }
            }
            arr.Sort(new CompareDepthElement());
            DepthElement[] ret = new DepthElement[arr.Count];
            arr.CopyTo(ret, 0);
            return ret;
        }
        public static int FindOrthogonalIndex(System.Drawing.PointF point, string text)
        {
            LineElement[] orthogonal = GetOrthogonalLines(text);
            int i = 1;
            for (; i < orthogonal.Length; i++)
            {
                if ((orthogonal[i - 1].Equation.M > 0) && (orthogonal[i].Equation.M > 0)
                    && (orthogonal[i - 1].Equation.IsPointOnTheLeft(point) != orthogonal[i].Equation.IsPointOnTheLeft(point)))
                {
                    break;
                }
                else if ((orthogonal[i - 1].Equation.M < 0) && (orthogonal[i].Equation.M < 0)
                    && (orthogonal[i - 1].Equation.IsPointOnTheLeft(point) != orthogonal[i].Equation.IsPointOnTheLeft(point)))
                {
                    break;
                }
                else if ((orthogonal[i - 1].Equation.M > 0) && (orthogonal[i].Equation.M < 0)
                    && (orthogonal[i - 1].Equation.IsPointOnTheLeft(point) == orthogonal[i].Equation.IsPointOnTheLeft(point)))
                {
                    break;
                }
                else if ((orthogonal[i - 1].Equation.M < 0) && (orthogonal[i].Equation.M > 0)
                    && (orthogonal[i - 1].Equation.IsPointOnTheLeft(point) == orthogonal[i].Equation.IsPointOnTheLeft(point)))
                {
                    break;
                }
            }
            return i;
        }
        public static System.Drawing.PointF OrthogonalLinesCrossingPoint(string text)
        {
            LineElement[] orthogonal = GetOrthogonalLines(text);
            // Fewer than two lines gives the origin instead of an intersection.
            if (orthogonal.Length < 2) return new System.Drawing.PointF(0, 0);
            return orthogonal[0].Equation.CrossingPoint(orthogonal[1].Equation);
        }
        public static double GetDepth(string text, float y1, float y2)
        {
            DepthElement[] depths = Configuration.GetDepth(text);
            if (depths.Length < 2) return 0;
            float min_y = Math.Min(y1, y2);
            float max_y = Math.Max(y1, y2);

            // Each index ends as the last mark whose Y is below the bound, which gives its band if
            // the marks are in ascending Y; -1 means the bound lies at or before the first mark.
            // Because the test is strict, a bound equal to a mark's Y counts as before it.
            int mindex = -1, maxdex = -1;
            for (int i = 0; i < depths.Length; i++)
            {
                if (min_y > depths[i].Y) mindex = i;
                if (max_y > depths[i].Y) maxdex = i;
            }

            double start = 0, end = 0;
            double total = 0;

            // Example with marks at Y 10, 20 and 30 and y values 15 and 25: mindex is 0 and maxdex
            // is 1, so total is depth0 plus depth1, start is interpolated inside band 0 to 1 at
            // 15, end inside band 1 to 2 at 25, and the result is total minus start minus end.
            for (int i = Math.Max(0, mindex); i <= maxdex; i++)
                total += depths[i].Depth;
            if (0 <= mindex && mindex + 1 < depths.Length)
                start = FENNEVAN.Algebra.Interpolate(depths[mindex].Y, depths[mindex + 1].Y, depths[mindex].Depth, min_y);
            else if (mindex < 0)
                start = -FENNEVAN.Algebra.Interpolate(depths[0].Y, depths[1].Y, depths[0].Depth, depths[0].Y * 2 - min_y);
            else if (depths.Length - 1 < mindex + 1)
                start = -FENNEVAN.Algebra.Interpolate(depths[depths.Length - 1].Y, depths[depths.Length - 2].Y, depths[depths.Length - 2].Depth, depths[depths.Length - 1].Y * 2 - min_y);

            if (0 <= maxdex && maxdex + 1 < depths.Length)
                end = FENNEVAN.Algebra.Interpolate(depths[maxdex + 1].Y, depths[maxdex].Y, depths[maxdex].Depth, max_y);
            else if (maxdex < 0)
                end = -FENNEVAN.Algebra.Interpolate(depths[0].Y, depths[1].Y, depths[0].Depth, depths[0].Y * 2 - max_y);
            else if (depths.Length - 1 < maxdex + 1)
                end = -FENNEVAN.Algebra.Interpolate(depths[depths.Length - 1].Y, depths[depths.Length - 2].Y, depths[depths.Length - 2].Depth, depths[depths.Length - 1].Y * 2 - max_y);

            // When both bounds fall outside the marks on the same side, total plays no part and
            // only the two extrapolated pieces are combined.
            if (mindex < 0 && maxdex < 0) return -start + end;
            else if (depths.Length - 1 < mindex + 1 && depths.Length - 1 < maxdex + 1) return -end + start;
            return total - start - end;
        }
    }
}
