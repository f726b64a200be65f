namespace QuasaVex.ContentManager
{
	/// <summary>Horizontal alignment of laid out content.</summary>
	public enum eContentAlignment
	{
		Left,
		Right,
		Center
	}
}
