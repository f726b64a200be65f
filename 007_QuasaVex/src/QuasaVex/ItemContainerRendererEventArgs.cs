using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Data for painting an item container's background.
	/// </summary>
	public class ItemContainerRendererEventArgs : EventArgs
	{
		public Graphics Graphics;
		public ItemContainer ItemContainer;
		internal ItemPaintArgs ItemPaintArgs;

		public ItemContainerRendererEventArgs(Graphics g, ItemContainer container)
		{
			Graphics = g;
			ItemContainer = container;
		}

		internal ItemContainerRendererEventArgs(Graphics g, ItemContainer container, ItemPaintArgs pa) : this(g, container)
		{
			ItemPaintArgs = pa;
		}
	}
}
