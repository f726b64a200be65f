using System;
using System.Drawing;

namespace QuasaVex.AdvTree.Display
{
	/// <summary>
	/// What a cell is painted with: the graphics, the cell, its style and colour scheme, the
	/// offset of its bounds, and optional check box images.
	/// </summary>
	public class NodeCellRendererEventArgs : EventArgs
	{
		public Graphics Graphics;
		public Cell Cell;
		public ElementStyle Style;
		public ColorScheme ColorScheme;
		public Point Offset;
		public Image CheckBoxImageChecked = null;
		public Image CheckBoxImageUnchecked = null;
		public Image CheckBoxImageIndeterminate = null;

		public NodeCellRendererEventArgs(Graphics g, Cell cell, ElementStyle style, ColorScheme colorScheme, Point offset)
		{
			Graphics = g;
			Cell = cell;
			Style = style;
			ColorScheme = colorScheme;
			Offset = offset;
		}
	}
}
