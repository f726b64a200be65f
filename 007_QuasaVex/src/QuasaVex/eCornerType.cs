namespace QuasaVex
{
	/// <summary>The shape of an element's corners.</summary>
	public enum eCornerType
	{
		Square,
		Rounded
	}
}
