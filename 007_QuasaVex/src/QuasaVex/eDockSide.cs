namespace QuasaVex
{
	/// <summary>The side of a form a bar is docked on.</summary>
	public enum eDockSide
	{
		None,
		Left,
		Right,
		Top,
		Bottom,
		Document,
		Floating
	}
}
