namespace QuasaVex
{
	/// <summary>Horizontal or vertical alignment of a style's text.</summary>
	public enum eStyleTextAlignment
	{
		Near,
		Center,
		Far
	}
}
