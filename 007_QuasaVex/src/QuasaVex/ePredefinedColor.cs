namespace QuasaVex
{
	/// <summary>
	/// A ready-made colour pair for a tab; None keeps the colour scheme's colours.
	/// </summary>
	public enum ePredefinedColor
	{
		None,
		Blue,
		Green,
		Yellow,
		Orange,
		Red
	}
}
