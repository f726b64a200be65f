using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// The look of an element: background, border, corners and text colour. Class names the style
	/// class the style belongs to.
	/// </summary>
	public class ElementStyle
	{
		public string Class { get; set; } = "";
		public Color BackColor { get; set; } = Color.Empty;
		public Color BackColor2 { get; set; } = Color.Empty;
		public int BackColorGradientAngle { get; set; } = 90;
		public Color BorderColor { get; set; } = Color.Empty;
		public eStyleBorderType Border { get; set; } = eStyleBorderType.None;
		public int BorderWidth { get; set; }
		public int CornerDiameter { get; set; }
		public eCornerType CornerType { get; set; } = eCornerType.Square;
		public Color TextColor { get; set; } = Color.Empty;
	}
}
