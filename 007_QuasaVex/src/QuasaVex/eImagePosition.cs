namespace QuasaVex
{
	/// <summary>Where an item's image sits relative to its text.</summary>
	public enum eImagePosition
	{
		Left,
		Right,
		Top,
		Bottom
	}
}
