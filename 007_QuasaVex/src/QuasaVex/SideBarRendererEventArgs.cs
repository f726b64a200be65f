using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Data for painting a side bar.
	/// </summary>
	public class SideBarRendererEventArgs : EventArgs
	{
		public Graphics Graphics;

		public SideBarRendererEventArgs(Graphics g)
		{
			Graphics = g;
		}
	}
}
