namespace QuasaVex.AdvTree.Display
{
	/// <summary>
	/// Selection colours of the tree for full-row selection, the node marker, highlighted cells and
	/// hot tracking, each with its look when the tree has no focus.
	/// </summary>
	public class TreeSelectionColors
	{
		public SelectionColorTable FullRowSelect;
		public SelectionColorTable FullRowSelectInactive;
		public SelectionColorTable NodeMarker;
		public SelectionColorTable NodeMarkerInactive;
		public SelectionColorTable HighlightCells;
		public SelectionColorTable HighlightCellsInactive;
		public SelectionColorTable NodeHotTracking;
	}
}
