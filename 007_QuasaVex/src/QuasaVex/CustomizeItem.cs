namespace QuasaVex
{
	/// <summary>
	/// The arrow at the end of a toolbar that opens the list of its hidden items and the
	/// customize command.
	/// </summary>
	public class CustomizeItem : ImageItem
	{
		public CustomizeItem()
		{
			SystemItem = true;
		}

		public override void RecalcSize()
		{
			WidthInternal = 12;
			HeightInternal = 22;
		}

		public override void Paint(ItemPaintArgs p)
		{
		}
	}
}
