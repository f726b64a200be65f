using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Data for painting a ribbon control.
	/// </summary>
	public class RibbonControlRendererEventArgs : EventArgs
	{
		public Graphics Graphics;

		public RibbonControlRendererEventArgs(Graphics g)
		{
			Graphics = g;
		}
	}
}
