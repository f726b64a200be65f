namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of the navigation pane buttons.
	/// </summary>
	public class Office2007NavigationPaneColorTable
	{
		public GradientColorTable ButtonBackground = new GradientColorTable();
	}
}
