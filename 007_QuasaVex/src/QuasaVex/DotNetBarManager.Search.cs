using System;
using System.Collections;

namespace QuasaVex
{
	/// <summary>
	/// The item searches as they are called with a container's ContainerControl: that is the
	/// control hosting the container, and for a bar the search goes on in the item the bar shows
	/// the sub-items of (a popup's or the customize menu's parent item), when it has one.
	/// </summary>
	public partial class DotNetBarManager
	{
		private static BaseItem GetHostedItem(object containerControl)
		{
			Bar bar = containerControl as Bar;
			return bar == null ? null : bar.GetOwnerItem();
		}

		private void CollectItemsByName(object containerControl, string Name, ArrayList SearchResult)
		{
			BaseItem item = GetHostedItem(containerControl);
			if (item != null)
				CollectItemsByName(item, Name, SearchResult);
		}

		private void CollectItemsByNameAndType(object containerControl, string Name, ArrayList SearchResult, Type ItemType)
		{
			BaseItem item = GetHostedItem(containerControl);
			if (item != null)
				CollectItemsByNameAndType(item, Name, SearchResult, ItemType);
		}

		private BaseItem FindItemByName(object containerControl, string Name)
		{
			BaseItem item = GetHostedItem(containerControl);
			return item == null ? null : FindItemByName(item, Name);
		}
	}
}
