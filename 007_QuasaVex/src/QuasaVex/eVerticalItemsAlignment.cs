namespace QuasaVex
{
	/// <summary>Vertical alignment of the items in a horizontal container.</summary>
	public enum eVerticalItemsAlignment
	{
		Top,
		Middle,
		Bottom
	}
}
