using System.Drawing;


namespace Drawing
{
	/// <summary>
	/// 描画装飾のデフォルトの値を入力する
	/// </summary>
	public abstract class Default
	{
		/// <summary>
		/// デフォルトのフォント
		/// </summary>
		public static Font font = new Font(FontFamily.GenericSansSerif, 10);

		/// <summary>
		/// デフォルトの色
		/// </summary>
		public static Color color = Color.Black;

		/// <summary>
		/// デフォルトのブラシ
		/// </summary>
		public static Brush brush = new SolidBrush(color);

		/// <summary>
		/// デフォルトのペン
		/// </summary>
		public static Pen pen = new Pen(color);

		/// <summary>
		/// デフォルトの背景色
		/// </summary>
		public static Color ControlColor = Color.FromArgb(212, 208, 200);
	}
}
