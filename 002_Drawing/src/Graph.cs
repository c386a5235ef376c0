using System;
using System.Collections;
using System.Linq;
using System.Drawing;

namespace Drawing
{
	public class Graph
	{
		/// <summary>
		/// 散布図を表示します。
		/// </summary>
		/// <param name="xList"></param>
		/// <param name="yList"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public static Bitmap ScatterPlot(ArrayList xList, ArrayList yList, int width, int height)
		{
			double maxX = 0;
			double minX = 0;
			double maxY = 0;
			double minY = 0;

			// The computed ranges go into throwaway locals. The default marker is 2x2 red.
			return ScatterPlot(xList, yList, width, height, ref maxX, ref minX, ref maxY, ref minY, new Size(2, 2), Color.Red);
		}

		/// <summary>
		/// 散布図を表示します。
		/// </summary>
		/// <param name="xList"></param>
		/// <param name="yList"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public static Bitmap ScatterPlot(ArrayList xList, ArrayList yList, int width, int height, Color color)
		{
			double maxX = 0;
			double minX = 0;
			double maxY = 0;
			double minY = 0;

			return ScatterPlot(xList, yList, width, height, ref maxX, ref minX, ref maxY, ref minY, new Size(2, 2), color);
		}

		/// <summary>
		/// 散布図を表示します。
		/// </summary>
		/// <param name="xList"></param>
		/// <param name="yList"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="maxX"></param>
		/// <param name="minX"></param>
		/// <param name="maxY"></param>
		/// <param name="minY"></param>
		/// <returns></returns>
		public static Bitmap ScatterPlot(ArrayList xList, ArrayList yList, int width, int height, ref double maxX, ref double minX, ref double maxY, ref double minY)
		{
			return ScatterPlot(xList, yList, width, height, ref maxX, ref minX, ref maxY, ref minY, new Size(2, 2), Color.Red);
		}

		/// <summary>
		/// 散布図を表示します。
		/// </summary>
		/// <param name="xList"></param>
		/// <param name="yList"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="maxX"></param>
		/// <param name="minX"></param>
		/// <param name="maxY"></param>
		/// <param name="minY"></param>
		/// <param name="size"></param>
		/// <param name="color"></param>
		/// <returns></returns>
		public static Bitmap ScatterPlot(ArrayList xList, ArrayList yList, int width, int height, ref double maxX, ref double minX, ref double maxY, ref double minY, Size size, Color color)
		{
			// Max starts at 0 and min at 999999999, so all-negative data still gets a max of 0,
			// and values of 999999999 or more leave the min at 999999999. The X and Y ranges are
			// found separately, and the lists may differ in length here.
			maxX = 0;
			minX = 999999999;
			maxY = 0;
			minY = 999999999;
			for (int i = 0; i < xList.Count; i++)
			{
				maxX = Math.Max(maxX, Convert.ToDouble(xList[i]));
				minX = Math.Min(minX, Convert.ToDouble(xList[i]));
			}
			for (int i = 0; i < yList.Count; i++)
			{
				maxY = Math.Max(maxY, Convert.ToDouble(yList[i]));
				minY = Math.Min(minY, Convert.ToDouble(yList[i]));
			}

			// The computed ranges are also written back through the ref parameters, which is how
			// ScatterPlotWithBar gets them for its axis labels.
			return ScatterPlot(xList, yList, width, height, maxX, minX, maxY, minY, size, color);
		}

		/// <summary>
		/// 散布図を表示します。
		/// </summary>
		/// <param name="xList"></param>
		/// <param name="yList"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="maxX"></param>
		/// <param name="minX"></param>
		/// <param name="maxY"></param>
		/// <param name="minY"></param>
		/// <param name="size"></param>
		/// <param name="color"></param>
		/// <returns></returns>
		public static Bitmap ScatterPlot(ArrayList xList, ArrayList yList, int width, int height, double maxX, double minX, double maxY, double minY, Size size, Color color)
		{
			// Mismatched list lengths return an error image instead of throwing. A non-positive
			// size returns a 1x1 blank bitmap.
			if (xList.Count != yList.Count) return Images.DrawNull("Input Error", width, height);
			if (width < 1 || height < 1) return new Bitmap(1, 1);

			Bitmap bitmap = new Bitmap(width, height);

			ScatterPlot(bitmap, xList, yList, new RectangleF(0, 0, width, height), maxX, minX, maxY, minY, size, color);

			return bitmap;
		}

		/// <summary>
		/// 散布図を表示します。-自由に指定できます-
		/// </summary>
		/// <param name="b"></param>
		/// <param name="xList"></param>
		/// <param name="yList"></param>
		/// <param name="rect"></param>
		/// <param name="maxX"></param>
		/// <param name="minX"></param>
		/// <param name="maxY"></param>
		/// <param name="minY"></param>
		/// <param name="size"></param>
		/// <param name="color"></param>
		public static void ScatterPlot(Bitmap b, ArrayList xList, ArrayList yList, RectangleF rect, double maxX, double minX, double maxY, double minY, Size size, Color color)
		{
			// The data is scaled linearly into rect, with Y flipped so larger values sit higher.
			// When max equals min, the range is widened by one each way so the scale stays
			// finite and the points sit in the middle.
			if (maxX == minX) { maxX++; minX--; }
			if (maxY == minY) { maxY++; minY--; }
			double kx = rect.Width / (maxX - minX);
			double ky = rect.Height / (maxY - minY);

			for (int i = 0; i < xList.Count; i++)
			{
				// For a rect width of 200 and a range of 0..50, kx is 4, so x = 10 maps to 40 px.
				// The maximum maps to the rect's right or bottom edge itself.
				double x = rect.X + ((Convert.ToDouble(xList[i]) - minX) * kx);
				double y = rect.Bottom - ((Convert.ToDouble(yList[i]) - minY) * ky);

				Ellipse.Fill(b, new Point((int) x, (int) y), size, color);
			}
		}

		/// <summary>
		/// 散布図を表示します。メモリは自動で作られます。
		/// </summary>
		/// <param name="xList"></param>
		/// <param name="yList"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public static Bitmap ScatterPlotWithBar(ArrayList xList, ArrayList yList, int width, int height)
		{
			// This bitmap is only a ref slot. It is replaced inside the call before it is ever
			// read.
			Bitmap scatter = new Bitmap(10, 10);
			return ScatterPlotWithBar(ref scatter, xList, yList, width, height);
		}

		/// <summary>
		/// 散布図を表示します。メモリは自動で作られます。
		/// </summary>
		/// <param name="xList"></param>
		/// <param name="yList"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public static Bitmap ScatterPlotWithBar(ref Bitmap scatter, ArrayList xList, ArrayList yList, int width, int height)
		{
			double maxX = 0;
			double minX = 0;
			double maxY = 0;
			double minY = 0;
			int oneTextSize = 0;

			// The first pass exists only to obtain the data ranges for the label widths. Its image
			// is replaced at the second pass, because oneTextSize is still 0 here.
			scatter = ScatterPlot(xList, yList, width - oneTextSize, height - oneTextSize, ref maxX, ref minX, ref maxY, ref minY, new Size(2, 2), Color.Red);
			Font f = new Font(FontFamily.GenericSansSerif, 10);
			SizeF maxSize = String.MeasureString(maxY.ToString("0.00"), f);
			SizeF minSize = String.MeasureString(minY.ToString("0.00"), f);
			// The axis band is the widest of the max and min Y labels plus one text height. Its
			// width and height are both this value, which also sets how many ticks the scales get.
			oneTextSize = (int) (Math.Max(maxSize.Width, minSize.Width) + maxSize.Height);
			// Any space left for the plot must be at least 1 px, or null is returned instead of an
			// image.
			if (width - oneTextSize < 1) return null;

			Bitmap xBar = XBar(width - oneTextSize, oneTextSize, maxX, minX, "Distance", new Font(FontFamily.GenericSansSerif, 10), Color.Black);
			if (xBar == null || height - xBar.Height < 1) return null;
			Bitmap yBar = YBar(oneTextSize, height - xBar.Height, maxY, minY, new Font(FontFamily.GenericSansSerif, 10), Color.Black);
			// The plot is redrawn to fill what is left after the axis bars, so the pieces line up
			// when they are joined.
			scatter = ScatterPlot(xList, yList, width - yBar.Width, height - xBar.Height, ref maxX, ref minX, ref maxY, ref minY, new Size(2, 2), Color.Red);
			// A blank corner bitmap fills the bottom-left so the two rows have equal widths: the Y
			// bar over the blank, and the plot over the X bar.
			Bitmap corner = new Bitmap(yBar.Width, xBar.Height);
			Bitmap bitmap = Images.ConcatenateVertical(Images.ConcatenateHorizontal(yBar, scatter), Images.ConcatenateHorizontal(corner, xBar));

			return bitmap;
		}

		/// <summary>
		/// Y軸メモリを作ります。
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="maxY"></param>
		/// <param name="minY"></param>
		/// <returns></returns>
		public static Bitmap YBar(int width, int height, double maxY, double minY, Font font, Color color)
		{
			if (width < 1 || height < 1) return null;

			Bitmap b = new Bitmap(width, height);
			Lines.DrawVertical(b, width - 1, new Pen(Color.Black, 1));
			String.DrawRightTop(b, maxY.ToString("0.00"), new SolidBrush(color), font);
			String.DrawRightBottom(b, minY.ToString("0.00"), new SolidBrush(color), font);

			// One interior label is drawn per band of `width` pixels of height. For a height of
			// 300 and a width of 60, yNum is 5, giving labels at 60, 120, 180 and 240 px from maxY
			// downward. With height less than width, only the min and max are drawn.
			int yNum = height / width;
			if (yNum != 0)
			{
				int tickSpacing = height / yNum;
				for (int i = 1; i < yNum; i++)
				{
					// Labels come down from max in equal steps of (max-min)/yNum. Integer spacing
					// means a remainder of the height stays below the last tick.
					String.DrawRightCenter(b, (maxY - ((maxY - minY) * i / yNum)).ToString("0.00"), new SolidBrush(color), font, new Point(width, tickSpacing * i));
				}
			}
			return b;
		}

		/// <summary>
		/// X軸メモリを作ります。
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="maxX"></param>
		/// <param name="minX"></param>
		/// <returns></returns>
		public static Bitmap XBar(int width, int height, double maxX, double minX, string text, Font font, Color color)
		{
			if (width < 1 || height < 1) return null;

			SizeF stringSize = String.MeasureString(text, font);
			// The bitmap height is twice the text height, not the height parameter. The height
			// parameter only sets the tick spacing below.
			Bitmap b = new Bitmap(width, (int) (stringSize.Height * 2));
			Lines.DrawHorizontal(b, 0, new Pen(Color.Black, 1));
			String.DrawLeftTop(b, minX.ToString("0.00"), new SolidBrush(color), font);
			String.DrawRightTop(b, maxX.ToString("0.00"), new SolidBrush(color), font);
			// The axis title sits at the bottom centre, under the row of tick labels along the top
			// edge.
			String.DrawCenterButtom(b, text, new SolidBrush(color), font);

			// The tick count is width / height, the mirror of YBar. For a width of 400 and a
			// height of 60, xNum is 6, giving 5 interior labels every 66 px.
			int xNum = width / height;
			if (xNum != 0)
			{
				int tickSpacing = width / xNum;
				for (int i = 1; i < xNum; i++)
				{
					String.DrawCenterTop(b, (minX + ((maxX - minX) * i / xNum)).ToString("0.00"), new SolidBrush(color), font, new Point(tickSpacing * i, 0));
				}
			}

			return b;
		}
	}
}
