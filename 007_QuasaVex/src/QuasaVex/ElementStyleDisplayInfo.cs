using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// A style, the graphics and the bounds it is painted into.
	/// </summary>
	internal class ElementStyleDisplayInfo
	{
		public ElementStyle Style;
		public Graphics Graphics;
		public Rectangle Bounds;

		public ElementStyleDisplayInfo(ElementStyle style, Graphics g, Rectangle bounds)
		{
			Style = style;
			Graphics = g;
			Bounds = bounds;
		}
	}
}
