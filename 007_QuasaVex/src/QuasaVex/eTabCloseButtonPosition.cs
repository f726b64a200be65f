namespace QuasaVex
{
	/// <summary>
	/// The end of a tab its close button sits at.
	/// </summary>
	public enum eTabCloseButtonPosition
	{
		Left,
		Right
	}
}
