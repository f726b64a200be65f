namespace Layout
{
	/// <summary>
	/// The side of a docked element that faces its content.
	/// </summary>
	internal enum BorderSide
	{
		Top,
		Bottom,
		Left,
		Right
	}
}
