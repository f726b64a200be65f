namespace QuasaVex
{
	/// <summary>What a user changed while customizing bars.</summary>
	public enum eEndUserCustomizeAction
	{
		ItemMoved,
		ItemDeleted,
		BarVisibilityChanged
	}
}
