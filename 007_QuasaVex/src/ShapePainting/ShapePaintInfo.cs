using System.Drawing;

namespace ShapePainting
{
	/// <summary>
	/// The graphics and the bounds a shape is painted into.
	/// </summary>
	internal class ShapePaintInfo
	{
		public Graphics Graphics;
		public Rectangle Bounds;

		public ShapePaintInfo(Graphics g, Rectangle bounds)
		{
			Graphics = g;
			Bounds = bounds;
		}
	}

	/// <summary>
	/// Paint data of a shape that draws a control's look (the same as ShapePaintInfo).
	/// </summary>
	internal class AppearancePaintInfo : ShapePaintInfo
	{
		public AppearancePaintInfo(Graphics g, Rectangle bounds) : base(g, bounds)
		{
		}
	}
}
