namespace QuasaVex
{
	/// <summary>Predefined ribbon tab group colours; each name keys a table in RibbonTabGroupColors.</summary>
	public enum eRibbonTabGroupColor
	{
		Default,
		Green,
		Magenta,
		Orange
	}
}
