namespace QuasaVex
{
	/// <summary>Horizontal alignment of a button's text.</summary>
	public enum eButtonTextAlignment
	{
		Center,
		Left,
		Right
	}
}
