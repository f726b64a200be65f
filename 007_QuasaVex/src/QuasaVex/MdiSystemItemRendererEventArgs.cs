using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Data for painting the MDI system item.
	/// </summary>
	public class MdiSystemItemRendererEventArgs : EventArgs
	{
		public Graphics Graphics;
		public MDISystemItem MdiSystemItem;

		public MdiSystemItemRendererEventArgs(Graphics g, MDISystemItem item)
		{
			Graphics = g;
			MdiSystemItem = item;
		}
	}
}
