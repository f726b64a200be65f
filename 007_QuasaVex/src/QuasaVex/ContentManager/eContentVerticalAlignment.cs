namespace QuasaVex.ContentManager
{
	/// <summary>
	/// Vertical alignment of content, or of blocks within their line.
	/// </summary>
	public enum eContentVerticalAlignment
	{
		Top,
		Middle,
		Bottom
	}
}
