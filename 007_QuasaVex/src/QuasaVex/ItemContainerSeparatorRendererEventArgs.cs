using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Data for painting the separator before an item that begins a group in a container.
	/// </summary>
	public class ItemContainerSeparatorRendererEventArgs : EventArgs
	{
		public Graphics Graphics;
		public ItemContainer ItemContainer;
		public BaseItem Item;

		public ItemContainerSeparatorRendererEventArgs(Graphics g, ItemContainer container, BaseItem item)
		{
			Graphics = g;
			ItemContainer = container;
			Item = item;
		}
	}
}
