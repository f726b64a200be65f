using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Data for painting the header of a contextual ribbon tab group.
	/// </summary>
	public class RibbonTabGroupRendererEventArgs : EventArgs
	{
		public Graphics Graphics;
		public RibbonTabItemGroup RibbonTabItemGroup;
		public Rectangle Bounds;
		public Rectangle GroupBounds;
		public Font GroupFont;
		internal ItemPaintArgs ItemPaintArgs;

		internal RibbonTabGroupRendererEventArgs(Graphics g, RibbonTabItemGroup group, Rectangle bounds, Rectangle groupBounds, Font groupFont, ItemPaintArgs pa)
		{
			Graphics = g;
			RibbonTabItemGroup = group;
			Bounds = bounds;
			GroupBounds = groupBounds;
			GroupFont = groupFont;
			ItemPaintArgs = pa;
		}
	}
}
