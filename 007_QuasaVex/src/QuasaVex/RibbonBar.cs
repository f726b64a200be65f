namespace QuasaVex
{
	/// <summary>
	/// A group of items on a ribbon page, with a title and a dialog launcher.
	/// </summary>
	public class RibbonBar : ItemControl
	{
	}
}
