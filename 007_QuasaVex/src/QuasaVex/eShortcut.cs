namespace QuasaVex
{
	/// <summary>
	/// A keyboard shortcut of an item. Its value is the key combination (System.Windows.Forms.Keys)
	/// that triggers it.
	/// </summary>
	public enum eShortcut
	{
		None = 0
	}
}
