namespace QuasaVex.AdvTree
{
	/// <summary>
	/// How the selected node is marked: its cells, its whole row, or a marker around the node.
	/// </summary>
	public enum eSelectionStyle
	{
		HighlightCells,
		FullRowSelect,
		NodeMarker
	}
}
