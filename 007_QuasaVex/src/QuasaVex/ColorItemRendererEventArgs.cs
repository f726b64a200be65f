/*
 * Bundles a Graphics surface and a ColorItem as event data; the constructor sets both public
 * fields.
 */
using System;
using System.Drawing;

namespace QuasaVex
{
	public class ColorItemRendererEventArgs:EventArgs
	{
		public Graphics Graphics = null;
		public ColorItem ColorItem = null;

		public ColorItemRendererEventArgs(Graphics g, ColorItem item)
		{
			Graphics=g;
			this.ColorItem=item;
		}
	}
}
