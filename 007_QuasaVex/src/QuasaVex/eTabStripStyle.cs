namespace QuasaVex
{
	/// <summary>
	/// The look of a TabStrip; each value selects its own painter and colour scheme.
	/// </summary>
	public enum eTabStripStyle
	{
		Flat,
		Office2003,
		OneNote,
		VS2005,
		VS2005Document,
		VS2005Dock,
		RoundHeader,
		SimulatedTheme,
		Office2007Document,
		Office2007Dock
	}
}
