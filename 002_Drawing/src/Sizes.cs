/*
 * Converts and scales Size and SizeF values. The scaling helpers truncate to whole pixels, while
 * New rounds by adding 0.5. The string overloads parse text shaped like "{Width=3, Height=4}" into
 * a SizeF, and New(string) then rounds that to a Size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Drawing
{
	public class Sizes : Default
	{
		#region 比率系

		/// <summary>
		/// 指定した倍率に合わせて拡大縮小を行う
		/// </summary>
		/// <param name="s"></param>
		/// <param name="k"></param>
		/// <returns></returns>
		public static Size Resize(Size s, double k)
		{
			// Casting truncates toward zero, so 5x3 scaled by 0.5 gives 2x1.
			return new Size((int) (s.Width * k), (int) (s.Height * k));
		}

		/// <summary>
		/// 指定された倍率に合わせて拡大縮小をする
		/// </summary>
		public static Size Resize(SizeF s, int w, int h)
		{
			// Each side gets its own factor, and Convert.ToInt32 rounds to nearest with halves
			// going to even, so 2.5 becomes 2.
			return new Size(Convert.ToInt32(s.Width * w), Convert.ToInt32(s.Height * h));
		}

		/// <summary>
		/// 指定した幅に合わせてサイズを調整する
		/// </summary>
		/// <param name="s"></param>
		/// <param name="width"></param>
		/// <returns></returns>
		public static Size ResizeFixWidth(Size s, int width)
		{
			// Keeps the aspect ratio, so 200x100 fixed to width 50 gives 50x25.
			return new Size(width, (int) ((double) s.Height * (double) width / s.Width));
		}

		/// <summary>
		/// 指定した高さに合わせてサイズを調整する
		/// </summary>
		/// <param name="s"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public static Size ResizeFixHeigh(Size s, int height)
		{
			return new Size((int) ((double) s.Width * (double) height / s.Height), height);
		}

		/// <summary>
		/// 指定した高さに合わせてサイズを調整する
		/// </summary>
		/// <param name="s"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public static SizeF ResizeFixHeigh(SizeF s, double height)
		{
			return new SizeF((float) (s.Width * height / s.Height), (float) height);
		}

		/// <summary>
		/// 幅の半分だけ小さくする
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static Size VerticalHalf(Size s)
		{
			// Integer division drops the remainder, so a width of 5 becomes 2.
			return new Size(s.Width / 2, s.Height);
		}

		/// <summary>
		/// 高さの半分だけ小さくする
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static Size HorizontalHalf(Size s)
		{
			return new Size(s.Width, s.Height / 2);
		}

		/// <summary>
		/// サイズを半分にする
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static Size Half(Size s)
		{
			return new Size(s.Width / 2, s.Height / 2);
		}

		#endregion

		#region New系

		public static int Area(Size size)
		{
			return size.Width * size.Height;
		}

		static Size Size(SizeF size)
		{
			return New(size);
		}

		public static Size New(SizeF size)
		{
			// Adding 0.5 before truncating rounds positive halves up, so 2.5 becomes 3.
			return new Size((int) (size.Width + 0.5), (int) (size.Height + 0.5));
		}

		public static SizeF NewF(Size size)
		{
			return new SizeF(size.Width, size.Height);
		}

		public static SizeF NewF(string message)
		{
			SizeF size = new SizeF();
			// The first and last characters (the braces) are stripped first. Keys matching neither
			// Width nor Height are ignored, and a missing key leaves that side at 0. Numbers are
			// parsed with the current culture.
			message = message.Remove(0, 1);
			message = message.Remove(message.Length - 1, 1);
			string[] pairs = message.Split(',');
			foreach (string s in pairs)
			{
				string[] pair = s.Split('=');
				if (pair[0].Contains("Width"))
					size.Width = (float) Convert.ToDouble(pair[1]);
				else if (pair[0].Contains("Height"))
					size.Height = (float) Convert.ToDouble(pair[1]);
			}
			return size;
		}

		public static Size New(string message)
		{
			return Size(NewF(message));
		}
		#endregion

	}
}
