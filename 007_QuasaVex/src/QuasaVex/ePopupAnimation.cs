namespace QuasaVex
{
	/// <summary>How a popup appears.</summary>
	public enum ePopupAnimation
	{
		ManagerControlled,
		Random,
		None,
		SystemDefault,
		System,
		Fade,
		Slide,
		Unfold
	}
}
