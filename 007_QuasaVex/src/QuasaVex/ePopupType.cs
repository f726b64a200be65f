namespace QuasaVex
{
	/// <summary>What a popup item shows when it opens.</summary>
	public enum ePopupType
	{
		Menu,
		Toolbar,
		Container
	}
}
