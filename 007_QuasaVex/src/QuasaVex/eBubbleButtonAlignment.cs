namespace QuasaVex
{
	/// <summary>The edge of a bubble bar its buttons line up on.</summary>
	public enum eBubbleButtonAlignment
	{
		Bottom,
		Top
	}
}
