namespace QuasaVex
{
	/// <summary>Predefined ribbon tab colours; each name keys a table in RibbonTabItemColors.</summary>
	public enum eRibbonTabColor
	{
		Default,
		Green,
		Magenta,
		Orange
	}
}
