using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Data for painting a progress bar item.
	/// </summary>
	public class ProgressBarItemRenderEventArgs : EventArgs
	{
		public Graphics Graphics;
		public ProgressBarItem ProgressBarItem;

		public ProgressBarItemRenderEventArgs(Graphics g, ProgressBarItem item)
		{
			Graphics = g;
			ProgressBarItem = item;
		}
	}
}
