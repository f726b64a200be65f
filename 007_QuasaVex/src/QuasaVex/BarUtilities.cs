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
		public static void yJj419CYW(SubItemsCollection items)
		{
			foreach (BaseItem item in items)
			{
				item.RecalcSize();
				if (item.SubItems.Count > 0)
					yJj419CYW(item.SubItems);
			}
		}
	}
}
