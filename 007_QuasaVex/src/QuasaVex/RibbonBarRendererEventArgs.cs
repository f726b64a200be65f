using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Data for painting a ribbon bar's dialog launcher.
	/// </summary>
	public class RibbonBarRendererEventArgs : EventArgs
	{
		public Rectangle Bounds;
		public Graphics Graphics;
		public bool MouseOver;
		public bool Pressed;
		public RibbonBar RibbonBar;

		public RibbonBarRendererEventArgs(RibbonBar ribbonBar, Graphics g, Rectangle bounds)
		{
			RibbonBar = ribbonBar;
			Graphics = g;
			Bounds = bounds;
		}
	}
}
