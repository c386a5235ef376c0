using System;
using System.Collections;
using System.Drawing;

namespace Drawing
{
	/// <summary>
	/// 文字画像を作るためのクラス
	/// </summary>
	public class String : Default
	{
		/// <summary>
		/// Lock object that serialises the DrawString calls in Draw. It is a plain object, never an
		/// image, so it only guards the drawing step, not the Graphics creation or disposal.
		/// </summary>
		static object drawLock = new object();
		/// <summary>
		/// Rectangles of every label drawn so far with the overlap check on. It spans all bitmaps
		/// and all calls until ClearArray empties it, so a new image that reuses positions must
		/// clear it first or its labels are skipped.
		/// </summary>
		static ArrayList drawnLabels = new ArrayList();

		/// <summary>
		/// 文字列の幅を求めます
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static SizeF MeasureString(string text)
		{
			// Measures on a fresh 1x1 bitmap, so the result follows that bitmap's resolution and
			// not the target image's.
			using (Bitmap b = new Bitmap(1, 1)) return MeasureString(text, Default.font, b);
		}

		/// <summary>
		/// 文字列の幅を求めます
		/// </summary>
		/// <param name="text"></param>
		/// <param name="f"></param>
		/// <returns></returns>
		public static SizeF MeasureString(string text, Font f)
		{
			using (Bitmap b = new Bitmap(1, 1)) return MeasureString(text, f, b);
		}

		/// <summary>
		/// 文字列の幅を求めます
		/// </summary>
		/// <param name="text"></param>
		/// <param name="f"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static SizeF MeasureString(string text, Font f, Bitmap b)
		{
			using (Graphics g = Graphics.FromImage(b)) return g.MeasureString(text, f);
		}

		/// <summary>
		/// テキストを指定された座標に書き込む
		/// </summary>
		/// <param name="bitmap">書き込み対象</param>
		/// <param name="text">文字列</param>
		/// <param name="p">座標</param>
		/// <param name="c">色</param>
		public static void Draw(Bitmap bitmap, string text, System.Drawing.Point p, Color c)
		{
			Draw(bitmap, text, p, Default.font, new SolidBrush(c));
		}

		/// <summary>
		/// テキストを指定された場所に書き込む(Default:5,5)
		/// </summary>
		/// <param name="bitmap">書き込み対象</param>
		/// <param name="text">文字列</param>
		/// <param name="p">座標</param>
		public static void Draw(Bitmap bitmap, string text, System.Drawing.Point p)
		{
			Draw(bitmap, text, p, Default.font, Default.brush);
		}

		/// <summary>
		/// テキストを指定された場所に書き込む(Default:5,5)
		/// </summary>
		/// <param name="bitmap">書き込み対象</param>
		/// <param name="text">文字列</param>
		/// <param name="p">座標</param>
		public static void Draw(Bitmap bitmap, string text, PointF p)
		{
			Draw(bitmap, text, p, Default.font, Default.brush);
		}

		/// <summary>
		/// テキストを指定された場所に書き込む
		/// </summary>
		/// <param name="bitmap">書き込み対象</param>
		/// <param name="text">文字列</param>
		/// <param name="p">座標</param>
		/// <param name="f">フォント</param>
		/// <param name="b">ブラシ</param>
		public static void Draw(Bitmap bitmap, string text, System.Drawing.Point p, Font f, Brush b)
		{
			Draw(bitmap, text, Points.NewF(p), f, b);
		}

		/// <summary>
		/// テキストを指定された場所に書き込む
		/// </summary>
		/// <param name="bitmap">書き込み対象</param>
		/// <param name="text">文字列</param>
		/// <param name="p">座標</param>
		/// <param name="f">フォント</param>
		/// <param name="b">ブラシ</param>
		public static void Draw(Bitmap bitmap, string text, PointF p, Font f, Brush b)
		{
			Graphics g = Graphics.FromImage(bitmap);

			// Only DrawString runs under the shared lock, so concurrent callers draw one at a time
			// even on different bitmaps.
			lock (drawLock)
			{
				g.DrawString(text, f, b, p);
			}

			g.Dispose();
		}

		/// <summary>
		/// テキストを画像にして返す
		/// </summary>
		/// <param name="text">文字列</param>
		/// <returns></returns>
		public static Bitmap Draw(string text)
		{
			return Draw(text, Default.font, Default.brush, Default.ControlColor);
		}

		/// <summary>
		/// テキストを指定されたフォントで画像にして返す
		/// </summary>
		/// <param name="text">文字列</param>
		/// <param name="f">フォント</param>
		/// <returns></returns>
		public static Bitmap Draw(string text, Font f)
		{
			return Draw(text, f, Default.brush, Default.ControlColor);
		}

		/// <summary>
		/// テキストを指定された情報で画像にして返す
		/// </summary>
		/// <param name="text">文字列</param>
		/// <param name="f">フォント</param>
		/// <param name="b">ブラシ</param>
		/// <param name="background">背景色</param>
		/// <returns></returns>
		public static Bitmap Draw(string text, Font f, Brush b, Color background)
		{
			// The bitmap size is the measured text size rounded to the nearest whole pixel by
			// Sizes.New, so 52.4 x 15.6 gives 52 x 16.
			Bitmap bitmap = Rectangles.Fill(Sizes.New(MeasureString(text, f)), background);
			Draw(bitmap, text, new Point(0, 0), f, b);

			return bitmap;
		}

		/// <summary>
		/// 文字を真ん中寄せして描写する
		/// </summary>
		/// <param name="text">文字</param>
		/// <returns>画像</returns>
		public static Bitmap DrawCenter(string text)
		{
			return DrawCenter(text, Default.font, Default.brush, Default.ControlColor);
		}

		/// <summary>
		/// 文字を真ん中寄せして指定したフォントで描写する
		/// </summary>
		/// <param name="text">文字</param>
		/// <param name="f">フォント</param>
		/// <returns>画像</returns>
		public static Bitmap DrawCenter(string text, Font f, Brush b, Color background)
		{
			Bitmap bitmap = Rectangles.Fill(Sizes.New(MeasureString(text, f)), background);
			// The point passed here comes from Points.Center over the whole bitmap, and the
			// multi-line overload then centres each line on it.
			DrawCenter(bitmap, text, Points.Center(0, 0, bitmap.Width, bitmap.Height), f, b);

			return bitmap;
		}

		/// <summary>
		/// 文字を真ん中寄せして指定された画像の中心へ描く
		/// </summary>
		/// <param name="bitmap">Bitmap</param>
		/// <param name="text">文字列</param>
		public static void DrawCenter(Bitmap bitmap, string text)
		{
			DrawCenter(bitmap, text, new Point(bitmap.Width / 2, bitmap.Height / 2));
		}

		/// <summary>
		/// 文字を真ん中寄せして指定された画像の中心へ描く
		/// </summary>
		/// <param name="bitmap">Bitmap</param>
		/// <param name="text">文字列</param>
		/// <param name="f">フォント</param>
		public static void DrawCenter(Bitmap bitmap, string text, Font f)
		{
			DrawCenter(bitmap, text, new Point(bitmap.Width / 2, bitmap.Height / 2), f, Default.brush);
		}

		/// <summary>
		/// 長方形の中央に文字を配置する
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="rect"></param>
		/// <param name="fontColor"></param>
		public static void DrawCenter(Bitmap bitmap, string text, Rectangle rect, Color fontColor)
		{
			DrawCenter(bitmap, text, rect, fontColor, Default.font.Size);
		}

		/// <summary>
		/// 長方形の中央に文字を配置する。
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="rect"></param>
		/// <param name="fontColor"></param>
		/// <param name="fontsize"></param>
		public static void DrawCenter(Bitmap bitmap, string text, Rectangle rect, Color fontColor, float fontsize)
		{
			// The width check measures with the font the text is drawn in. When the text is too
			// wide, nothing is drawn and no error is raised.
			Font f = new Font(Default.font.FontFamily, fontsize);
			if (MeasureString(text, f).Width <= rect.Width)
				DrawCenter(bitmap, text, Points.Center(rect.X, rect.Y, rect.Right, rect.Bottom), f, new SolidBrush(fontColor));
		}

		/// <summary>
		/// 文字を真ん中寄せして指定された画像の中心へ描く
		/// </summary>
		/// <param name="bitmap">Bitmap</param>
		/// <param name="text">文字列</param>
		/// <param name="c">色</param>
		/// <param name="f">フォント</param>
		public static void DrawCenter(Bitmap bitmap, string text, Color c, Font f)
		{
			DrawCenter(bitmap, text, new Point(bitmap.Width / 2, bitmap.Height / 2), f, new SolidBrush(c));
		}

		/// <summary>
		/// 文字を真ん中寄せして指定された座標へ描く
		/// </summary>
		/// <param name="bitmap">Bitmap</param>
		/// <param name="text">文字列</param>
		/// <param name="p">座標</param>
		public static void DrawCenter(Bitmap bitmap, string text, Point p)
		{
			DrawCenter(bitmap, text, p, Default.font, Default.brush);
		}

		/// <summary>
		/// 文字を真ん中寄せして指定された座標へ描く
		/// </summary>
		/// <param name="bitmap">Bitmap</param>
		/// <param name="text">文字列</param>
		/// <param name="p">座標</param>
		public static void DrawCenter(Bitmap bitmap, string text, PointF p)
		{
			DrawCenter(bitmap, text, p, Default.font, Default.brush);
		}

		/// <summary>
		/// 文字を真ん中寄せして指定された座標へ描く
		/// </summary>
		/// <param name="bitmap">Bitmap</param>
		/// <param name="text">文字列</param>
		/// <param name="pt">座標</param>
		/// <param name="f">フォント</param>
		/// <param name="b">ブラシ</param>
		public static void DrawCenter(Bitmap bitmap, string text, Point pt, Font f, Brush b)
		{
			DrawCenter(bitmap, text, Points.NewF(pt), f, b);
		}

		/// <summary>
		/// 文字を真ん中寄せして指定された座標へ描く
		/// </summary>
		/// <param name="bitmap">Bitmap</param>
		/// <param name="text">文字列</param>
		/// <param name="pt">座標</param>
		/// <param name="f">フォント</param>
		/// <param name="b">ブラシ</param>
		public static void DrawCenter(Bitmap bitmap, string text, PointF pt, Font f, Brush b)
		{
			// CRLF is folded to CR before splitting, so "\r\n", a lone "\r" and a mix of both all
			// break lines. A lone "\n" does not break a line.
			string txtR = text.Replace("\r\n", "\r");
			string[] txtList = txtR.Split('\r');

			// The block height comes from the whole text, and each line is stepped down by the
			// first line's height. For a total height of 45 with 15 per line, a centre Y of 100
			// puts the lines' tops at 77, 92 and 107.
			SizeF allSize = MeasureString(text, f, bitmap);
			SizeF oneLineSize = MeasureString(txtList[0], f, bitmap);

			for (int i = 0; i < txtList.Length; i++)
				DrawCenterTop(bitmap, txtList[i], b, f, new Point((int)pt.X, (int)(pt.Y - allSize.Height / 2 + (i * oneLineSize.Height))));
		}

		/// <summary>
		/// 文字を左上に書く
		/// </summary>
		/// <param name="bitmap">書き込み対象</param>
		/// <param name="text">文字列</param>
		public static void DrawLeftTop(Bitmap bitmap, string text)
		{
			DrawLeftTop(bitmap, text, Default.brush);
		}

		/// <summary>
		/// 文字を左上に書く
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="c"></param>
		public static void DrawLeftTop(Bitmap bitmap, string text, Color c, Point pt)
		{
			DrawLeftTop(bitmap, text, new SolidBrush(c), Default.font, pt);
		}

		/// <summary>
		/// 文字を左上に書く
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="c"></param>
		public static void DrawLeftTop(Bitmap bitmap, string text, Color c, PointF pt)
		{
			DrawLeftTop(bitmap, text, new SolidBrush(c), Default.font, pt);
		}

		/// <summary>
		/// 文字を左上に書く
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="c"></param>
		public static void DrawLeftTop(Bitmap bitmap, string text, Color c)
		{
			DrawLeftTop(bitmap, text, new SolidBrush(c));
		}

		/// <summary>
		/// 文字を左上に書く
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		public static void DrawLeftTop(Bitmap bitmap, string text, Brush b)
		{
			DrawLeftTop(bitmap, text, b, Default.font);
		}

		/// <summary>
		/// 文字を左上に書く
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		public static void DrawLeftTop(Bitmap bitmap, string text, Brush b, Font f)
		{
			DrawLeftTop(bitmap, text, b, f, new Point(0, 0));
		}

		/// <summary>
		/// 文字を左上に書く
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		public static void DrawLeftTop(Bitmap bitmap, string text, Brush b, Font f, Point pt)
		{
			Draw(bitmap, text, pt, f, b);
		}

		/// <summary>
		/// 文字を左上に書く
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		public static void DrawLeftTop(Bitmap bitmap, string text, Brush b, Font f, PointF pt)
		{
			Draw(bitmap, text, pt, f, b);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		public static void DrawCenterTop(Bitmap bitmap, string text)
		{
			DrawCenterTop(bitmap, text, Default.brush);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="c"></param>
		public static void DrawCenterTop(Bitmap bitmap, string text, Color c)
		{
			DrawCenterTop(bitmap, text, new SolidBrush(c));
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		public static void DrawCenterTop(Bitmap bitmap, string text, Color c, Point pt)
		{
			DrawCenterTop(bitmap, text, new SolidBrush(c), Default.font, pt, false);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		public static void DrawCenterTop(Bitmap bitmap, string text, Brush b)
		{
			DrawCenterTop(bitmap, text, b, Default.font);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		public static void DrawCenterTop(Bitmap bitmap, string text, Brush b, Font f)
		{
			// The default anchor is the middle of the top edge. The text is then shifted left by
			// half its measured width.
			DrawCenterTop(bitmap, text, b, f, new Point(bitmap.Width / 2, 0), false);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		/// <param name="pt"></param>
		public static void DrawCenterTop(Bitmap bitmap, string text, Brush b, Font f, Point pt)
		{
			DrawCenterTop(bitmap, text, b, f, pt, false);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		public static void DrawCenterTop(Bitmap bitmap, string text, Brush b, Font f, Point pt, bool overlab)
		{
			SizeF size = MeasureString(text, f, bitmap);
			// The anchor is the top-centre of the text. For a width of 40.6, the shift is -20
			// after truncation, so the text starts 20 px left of pt.X.
			Point p = Points.Shift(pt, new Point((int) -(size.Width / 2), 0));

			// When overlap checking is on, a label that hits an earlier one is skipped. A label
			// that is drawn is recorded in the shared list.
			if (overlab && CheckOverlabString(text, size, p)) return;

			Draw(bitmap, text, p, f, b);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください。
		/// \r\nで改行できます
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		public static void DrawCenterButtom(Bitmap bitmap, string text)
		{
			DrawCenterButtom(bitmap, text, Default.brush);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください。
		/// \r\nで改行できます
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="c"></param>
		public static void DrawCenterButtom(Bitmap bitmap, string text, Color c)
		{
			DrawCenterButtom(bitmap, text, new SolidBrush(c));
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください。
		/// \r\nで改行できます
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		public static void DrawCenterButtom(Bitmap bitmap, string text, Brush b)
		{
			DrawCenterButtom(bitmap, text, b, Default.font);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください。
		/// \r\nで改行できます
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		public static void DrawCenterButtom(Bitmap bitmap, string text, Brush b, Font f)
		{
			// The default anchor is the bottom-centre of the bitmap, so the last line sits with
			// its bottom at the image's bottom edge.
			DrawCenterButtom(bitmap, text, b, f, new Point(bitmap.Width / 2, bitmap.Height));
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください。
		/// \r\nで改行できます
		/// </summary>
		/// <param name="bitmap">画像</param>
		/// <param name="text">文字列</param>
		/// <param name="b">ブラシ</param>
		/// <param name="f">フォント</param>
		/// <param name="pt">書き込む先の座標</param>
		public static void DrawCenterButtom(Bitmap bitmap, string text, Brush b, Font f, Point pt)
		{
			DrawCenterButtom(bitmap, text, b, f, pt, false);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください。
		/// \r\nで改行できます
		/// </summary>
		/// <param name="bitmap">画像</param>
		/// <param name="text">文字列</param>
		/// <param name="b">ブラシ</param>
		/// <param name="f">フォント</param>
		/// <param name="pt">書き込む先の座標</param>
		/// <param name="overlab">かぶっている文字は無視する</param>
		public static void DrawCenterButtom(Bitmap bitmap, string text, Brush b, Font f, Point pt, bool overlab)
		{
			string txtR = text.Replace("\r\n", "\r");
			string[] txtList = txtR.Split('\r');
			float plus = 0;
			SizeF size;
			Point p;

			// Lines are laid out from the last one upward. Each line's top is pt.Y minus its own
			// height and the heights of the lines below it, so the last line ends exactly at pt.Y.
			for (int i = txtList.Length - 1; i >= 0; i--)
			{
				size = MeasureString(txtList[i], f, bitmap);
				p = new Point((int) (pt.X - size.Width / 2), (int) (pt.Y - size.Height - plus));
				plus += size.Height;

				// If any line overlaps, that line and every line above it are skipped, while the
				// lines below it have already been drawn and recorded.
				if (overlab && CheckOverlabString(txtList[i], size, p)) return;

				Draw(bitmap, txtList[i], p, f, b);
			}
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		public static void DrawRightTop(Bitmap bitmap, string text)
		{
			DrawRightTop(bitmap, text, Default.brush);
		}

		public static void DrawRightTop(Bitmap bitmap, string text, Point pt)
		{
			DrawRightTop(bitmap, text, Default.brush, Default.font, pt);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="c"></param>
		public static void DrawRightTop(Bitmap bitmap, string text, Color c)
		{
			DrawRightTop(bitmap, text, new SolidBrush(c));
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		public static void DrawRightTop(Bitmap bitmap, string text, Brush b)
		{
			DrawRightTop(bitmap, text, b, Default.font);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		public static void DrawRightTop(Bitmap bitmap, string text, Brush b, Font f)
		{
			DrawRightTop(bitmap, text, b, f, new Point(bitmap.Width, 0));
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		/// <param name="pt"></param>
		public static void DrawRightTop(Bitmap bitmap, string text, Brush b, Font f, Point pt)
		{
			SizeF size = MeasureString(text, f, bitmap);
			// The anchor is the top-right corner of the text. X is truncated toward zero after
			// subtracting the width.
			Point p = new Point((int) (pt.X - size.Width), pt.Y);
            Draw(bitmap, text, p, f, b);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		public static void DrawRightCenter(Bitmap bitmap, string text)
		{
			DrawRightCenter(bitmap, text, Default.brush);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="c"></param>
		public static void DrawRightCenter(Bitmap bitmap, string text, Color c)
		{
			DrawRightCenter(bitmap, text, new SolidBrush(c));
		}


		public static void DrawRightCenter(Bitmap bitmap, string text, Color c, Point pt)
		{
			DrawRightCenter(bitmap, text, new SolidBrush(c), Default.font, pt);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		public static void DrawRightCenter(Bitmap bitmap, string text, Brush b)
		{
			DrawRightCenter(bitmap, text, b, Default.font);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		public static void DrawRightCenter(Bitmap bitmap, string text, Brush b, Font f)
		{
			DrawRightCenter(bitmap, text, b, f, new Point(bitmap.Width, bitmap.Height / 2));
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		/// <param name="pt"></param>
		public static void DrawRightCenter(Bitmap bitmap, string text, Brush b, Font f, Point pt)
		{
			DrawRightCenter(bitmap, text, b, f, pt, false);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		public static void DrawRightCenter(Bitmap bitmap, string text, Brush b, Font f, Point pt, bool overlab)
		{
			SizeF size = MeasureString(text, f, bitmap);
			// The anchor is the right edge at the text's vertical middle. For a height of 15 and
			// pt.Y 50, the text top lands at 42.
			Point p = new Point((int)(pt.X - size.Width), (int) (pt.Y - size.Height / 2));

			if (overlab && CheckOverlabString(text, size, p)) return;

			Draw(bitmap, text, p, f, b);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		public static void DrawRightBottom(Bitmap bitmap, string text)
		{
			DrawRightBottom(bitmap, text, Default.brush);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="c"></param>
		public static void DrawRightBottom(Bitmap bitmap, string text, Color c)
		{
			DrawRightBottom(bitmap, text, new SolidBrush(c));
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		public static void DrawRightBottom(Bitmap bitmap, string text, Brush b)
		{
			DrawRightBottom(bitmap, text, b, Default.font);
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		public static void DrawRightBottom(Bitmap bitmap, string text, Brush b, Font f)
		{
			DrawRightBottom(bitmap, text, b, f, new Point(bitmap.Width, bitmap.Height));
		}

		/// <summary>
		/// 文字通り描画しているので使い方に注意してください
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="text"></param>
		/// <param name="b"></param>
		/// <param name="f"></param>
		/// <param name="pt"></param>
		public static void DrawRightBottom(Bitmap bitmap, string text, Brush b, Font f, Point pt)
		{
			SizeF size = MeasureString(text, f, bitmap);
			// The position is left to Points.ShiftLeft with the measured size. The default anchor
			// is the bitmap's bottom-right corner.
			Point p = Points.ShiftLeft(pt, size);

			Draw(bitmap, text, p, f, b);
		}

		public static void ClearArray()
		{
			drawnLabels.Clear();
		}

		/// <summary>
		/// Returns true when the label's rectangle intersects any recorded rectangle. Otherwise it
		/// records the rectangle and returns false, so a successful check also reserves the space.
		/// The text argument is not used.
		/// </summary>
		private static bool CheckOverlabString(string text, SizeF size, Point pt)
		{
			RectangleF r = new RectangleF(pt, size);

			foreach (RectangleF rect in drawnLabels)
			{
				if (rect.IntersectsWith(r))
					return true;
			}

			drawnLabels.Add(r);

			return false;
		}
	}
}
