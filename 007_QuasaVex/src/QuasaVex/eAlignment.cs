namespace QuasaVex
{
	/// <summary>The alignment of a popup's side image.</summary>
	public enum eAlignment
	{
		Top,
		Middle,
		Bottom
	}
}
