namespace QuasaVex
{
	/// <summary>A side of a style's box.</summary>
	public enum eStyleSide
	{
		Left,
		Right,
		Top,
		Bottom
	}
}
