using System;

namespace QuasaVex
{
	/// <summary>
	/// Handles ItemRemoved.
	/// </summary>
	public delegate void ItemRemovedEventHandler(object sender, ItemRemovedEventArgs e);

	/// <summary>
	/// Data of ItemRemoved: the item the removed item belonged to.
	/// </summary>
	public class ItemRemovedEventArgs : EventArgs
	{
		public readonly BaseItem Parent;

		public ItemRemovedEventArgs(BaseItem parent)
		{
			Parent = parent;
		}
	}
}
