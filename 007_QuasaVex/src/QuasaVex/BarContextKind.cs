namespace QuasaVex
{
	/// <summary>The kind of container a button is painted on, which picks its colour table.</summary>
	public enum BarContextKind
	{
		Default,
		Menu,
		MenuBar,
		RibbonBar,
		RibbonStrip,
		StatusBar,
		Toolbar
	}
}
