namespace QuasaVex
{
	/// <summary>Where a bar is shown: docked, floating, as a popup or auto-hidden.</summary>
	public enum eBarState
	{
		Docked,
		Floating,
		Popup,
		AutoHide
	}
}
