namespace QuasaVex.AdvTree
{
	/// <summary>
	/// What caused a tree action.
	/// </summary>
	public enum eTreeAction
	{
		Code,
		Mouse,
		Keyboard,
		Expand,
		Collapse
	}
}
