using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Data for painting a caption's icon and system buttons.
	/// </summary>
	public class SystemCaptionItemRendererEventArgs : EventArgs
	{
		public Graphics Graphics;
		public SystemCaptionItem SystemCaptionItem;
		public bool GlassEnabled;

		public SystemCaptionItemRendererEventArgs(Graphics g, SystemCaptionItem item, bool glassEnabled)
		{
			Graphics = g;
			SystemCaptionItem = item;
			GlassEnabled = glassEnabled;
		}
	}
}
