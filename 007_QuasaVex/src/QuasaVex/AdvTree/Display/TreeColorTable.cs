using System.Drawing;

namespace QuasaVex.AdvTree.Display
{
	/// <summary>
	/// Colours of the tree control: selection, the three expand button glyphs and the grid lines.
	/// TreeThemes.TreeThemeColors fills it.
	/// </summary>
	public class TreeColorTable
	{
		public TreeSelectionColors Selection;
		public TreeExpandColorTable ExpandTriangle;
		public TreeExpandColorTable ExpandRectangle;
		public TreeExpandColorTable ExpandEllipse;
		public Color GridLines = Color.Empty;
	}
}
