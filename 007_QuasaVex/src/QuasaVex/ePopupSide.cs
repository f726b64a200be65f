namespace QuasaVex
{
	/// <summary>The side a popup opens on.</summary>
	public enum ePopupSide
	{
		Default,
		Left,
		Right,
		Top,
		Bottom
	}
}
