namespace QuasaVex
{
	/// <summary>
	/// The look of bars and items. StyleManagerControlled takes the look of the Office 2007 colour
	/// table.
	/// </summary>
	public enum eDotNetBarStyle
	{
		Office2000,
		OfficeXP,
		Office2003,
		VS2005,
		Office2007,
		StyleManagerControlled
	}
}
