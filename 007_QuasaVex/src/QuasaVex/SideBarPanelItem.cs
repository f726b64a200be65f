namespace QuasaVex
{
	/// <summary>
	/// A panel of a side bar: a header button that shows or hides the panel's items.
	/// </summary>
	public class SideBarPanelItem : ButtonItem
	{
	}
}
