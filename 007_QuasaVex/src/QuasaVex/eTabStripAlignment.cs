namespace QuasaVex
{
	/// <summary>
	/// The side of the control the tabs sit on. Bar stores it as a number, so the values stay fixed.
	/// </summary>
	public enum eTabStripAlignment
	{
		Top = 0,
		Bottom = 1,
		Left = 2,
		Right = 3
	}
}
