namespace QuasaVex
{
	/// <summary>
	/// Helpers shared by the bars.
	/// </summary>
	internal static class BarUtilities
	{
		/// <summary>
		/// Sizes every item of the collection, and their sub-items, again.
		/// </summary>
		public static void RecalcSizeRecursive(SubItemsCollection items)
		{
			foreach (BaseItem item in items)
			{
				item.RecalcSize();
				if (item.SubItems.Count > 0)
					RecalcSizeRecursive(item.SubItems);
			}
		}
	}
}
