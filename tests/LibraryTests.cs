/*
 * Checks the shared library routines one at a time: the key/value settings file, the straight-line
 * helper, GPS Exif degree bytes, the grid column chooser, the drawing and pixel routines, the date
 * and string helpers, and the setters that reach controls from a worker thread. Each test builds
 * its own input, calls one routine directly, and checks the result by reading back files, pixels
 * or private fields by name. Settings files are written under Survey.Folder(), and each one is
 * reopened through a fresh instance, so the checks read what reached the disk.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

// GDI+ and fontconfig under Mono are not safe to drive from several test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void SettingsFileKeepsEntriesAcrossReopen()
        {
            // The same path is opened three times below, so each later instance sees only what the
            // earlier Set and Delete calls wrote to the file.
            string file = Path.Combine(Survey.Folder(), "a.config");
            FENNEVAN.Configurations config = new FENNEVAN.Configurations(file);
            // The value holds '=' itself; reading "z=w" back whole shows that only the first '='
            // on a line splits the key from the value.
            config.Set("Name", "x=y");
            config.Set("Other", "1");
            // Setting Name a second time replaces its value in place: KeysList below still lists
            // Name once, and before Other.
            config.Set("Name", "z=w");
            FENNEVAN.Configurations reopened = new FENNEVAN.Configurations(file);
            Assert.Equal("z=w", reopened.Get("Name"));
            Assert.Equal(new[] { "Name", "Other" }, reopened.KeysList);
            // A key that was never set reads back as an empty string, which the assertion checks
            // directly.
            Assert.Equal("", reopened.Get("Missing"));
            // Delete writes through at once: a fresh instance no longer has Name, and the file is
            // left with just the Other=1 line.
            reopened.Delete("Name");
            Assert.False(new FENNEVAN.Configurations(file).ContainKey("Name"));
            Assert.Equal(new[] { "Other=1" }, File.ReadAllLines(file));
        }

        [Fact]
        public void SettingsFileWithOwnSeparatorIsCreated()
        {
            string file = Path.Combine(Survey.Folder(), "CORE.config");
            // With '$' as the separator, the constructor alone creates the file, before any Set is
            // made.
            FENNEVAN.Configurations config = new FENNEVAN.Configurations(file, "", '$', true);
            Assert.True(File.Exists(file));
            // Only the first '$' splits the line, so a value holding both '$' and '=' is written
            // as is, giving Keys$a=b$c, and read back whole by a new instance.
            config.Set("Keys", "a=b$c");
            Assert.Equal("Keys$a=b$c", File.ReadAllText(file).Trim());
            Assert.Equal("a=b$c", new FENNEVAN.Configurations(file, "", '$', true).Get("Keys"));
        }

        [Fact]
        public void StraightLineSlopeCrossingAndSide()
        {
            // Through (0,1) and (2,5): slope M = (5-1)/(2-0) = 2 and intercept C = 1, so GetY(3) =
            // 2·3+1 = 7 and GetX(4) = (4-1)/2 = 1.5.
            FENNEVAN.LinearEquation a = new FENNEVAN.LinearEquation(new PointF(0, 1), new PointF(2, 5));
            Assert.Equal(2f, a.M);
            Assert.Equal(1f, a.C);
            Assert.Equal(7f, a.GetY(3));
            Assert.Equal(1.5f, a.GetX(4));
            Assert.True(a.IsPointInALine(new PointF(1, 3)));
            Assert.False(a.IsPointInALine(new PointF(1, 4)));
            // (0,4) lies above the line, where y at x=0 is 1, and counts as left; (3,4) lies below
            // it, where y at x=3 is 7, and does not.
            Assert.True(a.IsPointOnTheLeft(new PointF(0, 4)));
            Assert.False(a.IsPointOnTheLeft(new PointF(3, 4)));
            FENNEVAN.LinearEquation vertical = new FENNEVAN.LinearEquation(new PointF(4, 0), new PointF(4, 9));
            // The vertical line x = 4 has no finite slope, yet its crossing with y = 2x+1 still
            // comes out at y = 2·4+1 = 9.
            Assert.Equal(new PointF(4, 9), a.CrossingPoint(vertical));
            FENNEVAN.LinearEquation flat = new FENNEVAN.LinearEquation(new PointF(0, 3), new PointF(5, 3));
            // The flat line y = 3 meets y = 2x+1 where x = (3-1)/2 = 1.
            Assert.Equal(new PointF(1, 3), flat.CrossingPoint(a));
            // The line through (0,0) and (1,2) has the same slope, 2, so the two lines never meet
            // and the crossing's X is NaN.
            Assert.True(float.IsNaN(a.CrossingPoint(new FENNEVAN.LinearEquation(new PointF(0, 0), new PointF(1, 2))).X));
        }

        [Fact]
        public void GpsExifDegreesOfASouthernAndWesternPositionStayWhole()
        {
            // 13° 30' S and 100° 15' W: the hemisphere goes to the reference tags, not the degrees.
            FENNEVAN.GPSExifInfo exif = new FENNEVAN.GPSExifInfo(-13.5, -100.25, 0);
            // Exif stores degrees, minutes and seconds as three rationals of two 4-byte numbers
            // each, so byte 0 starts the degrees and byte 8 the minutes; the test expects the low
            // byte first. −13.5 gives 13 and 30, and −100.25 gives 100 and 15, both without a
            // sign.
            byte[] latitude = Ui.Get<byte[]>(exif, "gradientLatitude"), longitude = Ui.Get<byte[]>(exif, "gradientLongitue");
            Assert.Equal(new byte[] { 13, 30, 100, 15 }, new[] { latitude[0], latitude[8], longitude[0], longitude[8] });
        }

        [Fact]
        public void ColumnChooserHidesAColumn()
        {
            using (DataGridView view = new DataGridView())
            {
                view.Columns.Add("a", "A");
                view.Columns.Add("b", "B");
                using (NORRETO.DatagridColumns chooser = new NORRETO.DatagridColumns(view))
                {
                    // The chooser's first control is taken to be its checked list, with one item
                    // per grid column in column order.
                    CheckedListBox list = (CheckedListBox)chooser.Controls[0];
                    Assert.Equal(2, list.Items.Count);
                    // The columns start visible, so their items start ticked.
                    Assert.True(list.GetItemChecked(1));
                    // Unticking the second item hides column b at once and leaves column a as it
                    // was.
                    list.SetItemChecked(1, false);
                    Assert.False(view.Columns[1].Visible);
                    Assert.True(view.Columns[0].Visible);
                }
            }
        }

        [Fact]
        public void GraphDrawsItsMinimumLabelInsideTheBitmap()
        {
            using (Bitmap bar = Drawing.Graph.YBar(60, 100, 10, 0, new Font(FontFamily.GenericSansSerif, 10), Color.Black))
            {
                bool drawn = false;
                // The scan covers the bottom 20 rows, where the minimum label is expected. x stops
                // one short of the width, so a pixel in the last column alone does not count.
                for (int x = 0; x < bar.Width - 1; x++)
                    for (int y = bar.Height - 20; y < bar.Height; y++)
                        if (bar.GetPixel(x, y).A != 0) drawn = true;
                Assert.True(drawn);
            }
        }

        /// <summary>
        /// Makes a bitmap of a single colour in the given pixel format, 32-bit ARGB by default. The
        /// Graphics is disposed before returning, and the caller owns the bitmap.
        /// </summary>
        static Bitmap Solid(int width, int height, Color color, System.Drawing.Imaging.PixelFormat format = System.Drawing.Imaging.PixelFormat.Format32bppArgb)
        {
            Bitmap bitmap = new Bitmap(width, height, format);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }

        /// <summary>
        /// In the join below, the 10-row red image pushed down by 3 spans rows 3 to 12. Pixel (1,
        /// 12) is therefore its bottom row, and the joined bitmap must be at least 13 rows high.
        /// </summary>
        [Fact]
        public void JoinedAndFilledImagesKeepEveryPart()
        {
            // A left image pushed down by a negative offset keeps its bottom row.
            using (Bitmap joined = Drawing.Images.ConcatenateHorizontal(Solid(4, 10, Color.Red), Solid(4, 4, Color.Blue), new Point(0, -3)))
                Assert.Equal(Color.Red.ToArgb(), joined.GetPixel(1, 12).ToArgb());
            // Three colours share a 2x2 grid: the first two down the left half, the third on the right.
            using (Bitmap filled = Drawing.Rectangles.Fill(new Size(20, 20), new[] { Color.Red, Color.Green, Color.Blue }))
            {
                // The 20x20 area splits into 10x10 cells: (2, 15) falls in the lower-left cell,
                // which holds the second colour, and (15, 2) falls in the right half, which holds
                // the third.
                Assert.Equal(Color.Green.ToArgb(), filled.GetPixel(2, 15).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), filled.GetPixel(15, 2).ToArgb());
            }
        }

        [Fact]
        public void PlotsAndLabelsStayWhereTheyBelong()
        {
            // A single point is drawn in the middle of the plot.
            using (Bitmap plot = Drawing.Graph.ScatterPlot(new System.Collections.ArrayList { 5.0 }, new System.Collections.ArrayList { 2.0 }, 20, 20))
                Assert.NotEqual(0, plot.GetPixel(10, 10).A);
            // Text that fits at the size it is drawn in is drawn.
            using (Bitmap label = new Bitmap(60, 20))
            {
                Drawing.String.DrawCenter(label, "Search Area", new Rectangle(0, 0, 60, 20), Color.Blue, 4);
                // A new 32-bit Bitmap starts fully transparent, so any pixel with nonzero alpha
                // was put there by DrawCenter.
                bool drawn = false;
                for (int x = 0; x < 60; x++)
                    for (int y = 0; y < 20; y++)
                        if (label.GetPixel(x, y).A != 0) drawn = true;
                Assert.True(drawn);
            }
            // A point on the right edge's line is inside; one far below it is not.
            Rectangle area = new Rectangle(10, 10, 20, 20);
            // Rectangle(10,10,20,20) spans x from 10 to 30; x = 30 is its right edge. That edge
            // counts as inside here, whereas Rectangle.Contains would leave it out.
            Assert.True(Drawing.Rectangles.IsInside(area, new Point(30, 15)));
            // (30, 200) lies on the right edge's line far below the rectangle, and (200, 30) lies
            // on the bottom edge's line far to its right; both must fall outside.
            Assert.False(Drawing.Rectangles.IsInside(area, new Point(30, 200)));
            Assert.False(Drawing.Rectangles.IsInside(area, new Point(200, 30)));
        }

        [Fact]
        public void GraphZoomButtonsToggleOneModeAndFlatDataRedraws()
        {
            using (Drawing.GraphView graph = new Drawing.GraphView())
            {
                // Four equal values give the graph a range of zero. ShowData runs twice on them,
                // and the vertical scroll bar's LargeChange must still come out positive.
                graph.Add(new System.Collections.ArrayList { 2, 2, 2, 2 }, "Flat");
                graph.ShowData();
                graph.ShowData();
                Assert.True(Ui.Get<VScrollBar>(graph, "vScrollBar1").LargeChange > 0);

                // zoomIn_Click serves all three zoom buttons, and the sender passed in decides
                // which mode it toggles.
                Button zoom = Ui.Get<Button>(graph, "zoomIn");
                Ui.Click(graph, "zoomIn_Click", zoom);
                Assert.True(Ui.Get<bool>(graph, "isZoom"));
                // A second click on the same button turns its mode back off.
                Ui.Click(graph, "zoomIn_Click", zoom);
                Assert.False(Ui.Get<bool>(graph, "isZoom"));

                // Clicking hZoom and then vZoom leaves only the vertical mode on, because turning
                // one mode on clears the other.
                Ui.Click(graph, "zoomIn_Click", Ui.Get<Button>(graph, "hZoom"));
                Ui.Click(graph, "zoomIn_Click", Ui.Get<Button>(graph, "vZoom"));
                Assert.False(Ui.Get<bool>(graph, "isHZoom"));
                Assert.True(Ui.Get<bool>(graph, "isVZoom"));

                // Each move's preview replaces and releases the one before.
                System.Reflection.MethodInfo move = graph.GetType().GetMethod("graphArea_MouseMove", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // The move handler is invoked with a null sender, first at (20, 20) and then at
                // (30, 30).
                move.Invoke(graph, new object[] { null, new MouseEventArgs(MouseButtons.None, 0, 20, 20, 0) });
                Image first = Ui.Get<PictureBox>(graph, "graphArea").Image;
                move.Invoke(graph, new object[] { null, new MouseEventArgs(MouseButtons.None, 0, 30, 30, 0) });
                // In GDI+, reading Width from a disposed Image throws ArgumentException, so the
                // throw shows the first preview was disposed when the second replaced it.
                Assert.Throws<System.ArgumentException>(() => first.Width);
            }
        }

        [Fact]
        public void PixelRoutinesUnlockWhatTheyCannotProcess()
        {
            // An 8-bit indexed bitmap is the format these routines cannot process. If any call
            // left it locked, the next call would fail when it tried to lock it.
            using (Bitmap indexed = new Bitmap(4, 4, System.Drawing.Imaging.PixelFormat.Format8bppIndexed))
            using (Bitmap overlay = Solid(4, 4, Color.White))
            {
                // Each call locks both bitmaps again, so each finds them unlocked by the one before.
                ImageProcessing.Draw.WeightOpacity(indexed, overlay, Point.Empty, true);
                ImageProcessing.FastBitmap.DrawOpacity(indexed, overlay, Point.Empty);
                // Different reports -1 for a pair it cannot compare.
                Assert.Equal(-1, ImageProcessing.ImageDifferent.Different(indexed, overlay, Point.Empty));
                ImageProcessing.FastBitmap fast = new ImageProcessing.FastBitmap(indexed);
                // Dispose runs twice on the same FastBitmap, and the test passes only if the
                // second call does not throw.
                fast.Dispose();
                fast.Dispose();
            }
        }

        [Fact]
        public void PixelRoutinesReadEachBitmapInItsOwnFormat()
        {
            System.Drawing.Imaging.PixelFormat rgb = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
            // The base is 24-bit and the overlay 32-bit; pixel (1, 1) must come out blue, read
            // from the overlay in its own layout.
            using (Bitmap drawn = ImageProcessing.Draw.DrawImage(Solid(4, 4, Color.Red, rgb), Solid(2, 2, Color.Blue), Color.Magenta))
                Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(1, 1).ToArgb());
            // A 2x2 red patch over a 24-bit red image at the origin gives a difference of 0, with
            // each bitmap read in its own format.
            Assert.Equal(0, ImageProcessing.ImageDifferent.Different(Solid(4, 4, Color.Red, rgb), Solid(2, 2, Color.Red), Point.Empty));
            Bitmap blended = Solid(2, 2, Color.FromArgb(0, 0, 200));
            // DrawOpacity writes into its second bitmap: the overlay's blue value of 200 over a
            // black base comes back as 100, half of each, at full alpha.
            ImageProcessing.FastBitmap.DrawOpacity(Solid(4, 4, Color.Black, rgb), blended, Point.Empty);
            Assert.Equal(Color.FromArgb(255, 0, 0, 100), blended.GetPixel(1, 1));

            // The whole-background search finds the white square at (5, 5) although one of its
            // pixels differs, not a corner where a single pixel overlaps.
            Bitmap background = Solid(20, 20, Color.Black, rgb), square = Solid(10, 10, Color.White, rgb);
            using (Graphics g = Graphics.FromImage(background)) g.FillRectangle(Brushes.White, 5, 5, 10, 10);
            // With its top-left pixel black, the square matches nowhere exactly. At (5, 5), 1
            // pixel in 100 differs, which still beats every other placement.
            square.SetPixel(0, 0, Color.Black);
            Assert.Equal(new Point(5, 5), ImageProcessing.ImageDifferent.LessDifferent(background, square, null));
        }

        [Fact]
        public void SurveyDateIsReadFromAProjectName()
        {
            // The date comes from the leading date word and the time from the word of hours,
            // minutes and seconds; the rest of the name is ignored.
            Assert.Equal(new System.DateTime(2024, 3, 5, 10, 30, 0), NORRETO.DateTime.FromString("2024-03-05 10h30m00s Highway1.rosy"));
        }

        /// <summary>
        /// In the replace check, one pass turns "a----b" into "a--b" and a second pass into "a-b",
        /// after which no "--" is left.
        /// </summary>
        [Fact]
        public void MonthsStepFromTheirDayAndReplacingRepeatsUntilSettled()
        {
            // Stepping a 31st month by month lands on each month's last day, not the shortest's.
            System.DateTime next = NORRETO.DateTime.TodayNextMonth(new System.DateTime(System.DateTime.Today.Year - 1, 1, 31));
            // The result lies after today and falls on the last day of its own month, so a 30-day
            // month ends on the 30th and a 31-day month on the 31st.
            Assert.True(next > System.DateTime.Today);
            Assert.Equal(System.DateTime.DaysInMonth(next.Year, next.Month), next.Day);
            // Replacing repeats until nothing is left to replace.
            Assert.Equal("a-b", NORRETO.String.Replace("a----b", "--", "-"));
        }

        [Fact]
        public void SettersFromAWorkerReachTheControl()
        {
            using (Form form = new Form())
            {
                TextBox log = new TextBox();
                // MaxLength 10 holds "12345" plus its line break, 7 characters, but adding a
                // second such line would make 14.
                log.MaxLength = 10;
                ProgressBar bar = new ProgressBar();
                form.Controls.AddRange(new Control[] { log, bar });
                // Showing the form creates its handle, which work handed from the worker to the
                // form's thread needs.
                form.Show();
                System.Threading.Thread worker = new System.Threading.Thread(() =>
                {
                    Callback.Textbox.AppendText(log, "12345");
                    // A line that would pass MaxLength clears the log first.
                    Callback.Textbox.AppendText(log, "67890");
                    Callback.Progressbar.Value(bar, 150);
                });
                worker.Start();
                Ui.Until(() => !worker.IsAlive);
                Assert.Equal("67890\r\n", log.Text);
                // The bar's Maximum is 100 by default. Setting ProgressBar.Value to 150 directly
                // would throw, so the setter caps the value at 100.
                Assert.Equal(100, bar.Value);
            }
        }
    }
}
