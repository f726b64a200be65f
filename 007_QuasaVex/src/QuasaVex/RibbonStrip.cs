namespace QuasaVex
{
	/// <summary>
	/// The strip of a ribbon that holds its tabs.
	/// </summary>
	public class RibbonStrip : ItemControl
	{
	}
}
