namespace QuasaVex
{
	/// <summary>When a menu item is shown.</summary>
	public enum eMenuVisibility
	{
		VisibleAlways,
		VisibleIfRecentlyUsed
	}
}
