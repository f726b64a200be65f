using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Handles PreRender and PostRender of a bar.
	/// </summary>
	public delegate void RenderBarEventHandler(object sender, RenderBarEventArgs e);

	/// <summary>
	/// Data of PreRender and PostRender: the part of the bar painted and where. A PreRender
	/// handler sets Cancel to paint the part itself.
	/// </summary>
	public class RenderBarEventArgs : EventArgs
	{
		public readonly Bar Bar;
		public readonly Graphics Graphics;
		public readonly eBarRenderPart Part;
		public Rectangle Bounds;
		public bool Cancel;

		public RenderBarEventArgs(Bar bar, Graphics g, eBarRenderPart part, Rectangle bounds)
		{
			Bar = bar;
			Graphics = g;
			Part = part;
			Bounds = bounds;
		}
	}
}
