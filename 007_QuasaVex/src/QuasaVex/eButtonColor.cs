namespace QuasaVex
{
	/// <summary>
	/// Predefined button colours. Each name is the key of a button colour table in
	/// Office2007ColorTable.ButtonItemColors.
	/// </summary>
	public enum eButtonColor
	{
		Orange,
		OrangeWithBackground,
		Blue,
		BlueWithBackground,
		Magenta,
		MagentaWithBackground,
		Office2007WithBackground,
		Flat
	}
}
