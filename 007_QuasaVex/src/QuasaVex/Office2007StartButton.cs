namespace QuasaVex
{
	/// <summary>
	/// The round application button of a ribbon, painted with the start button images of the
	/// colour table.
	/// </summary>
	public class Office2007StartButton : ButtonItem
	{
	}
}
