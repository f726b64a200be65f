namespace QuasaVex
{
	/// <summary>The direction items are laid out in.</summary>
	public enum eOrientation
	{
		Horizontal,
		Vertical
	}
}
