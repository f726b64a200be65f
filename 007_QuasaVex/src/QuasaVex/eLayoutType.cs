namespace QuasaVex
{
	/// <summary>How a bar lays out its items.</summary>
	public enum eLayoutType
	{
		Toolbar,
		TaskList,
		DockContainer,
		TaskPane
	}
}
