namespace QuasaVex
{
	/// <summary>
	/// Border drawn around a bar or panel.
	/// </summary>
	public enum eBorderType
	{
		None,
		SingleLine
	}
}
