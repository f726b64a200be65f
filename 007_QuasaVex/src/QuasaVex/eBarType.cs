namespace QuasaVex
{
	/// <summary>The kind of bar.</summary>
	public enum eBarType
	{
		Toolbar,
		MenuBar,
		StatusBar,
		DockWindow
	}
}
