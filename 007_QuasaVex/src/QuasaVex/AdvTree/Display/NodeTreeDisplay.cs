using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuasaVex.AdvTree.Display
{
	/// <summary>
	/// Paints the tree: the background, the column headers, and for each displayed node its
	/// selection, expand button and cells, scrolled and zoomed.
	/// </summary>
	internal class NodeTreeDisplay : NodeDisplay
	{
		private TreeRenderer m_SystemRenderer = new TreeRenderer();

		public NodeTreeDisplay(AdvTree tree) : base(tree)
		{
		}

		/// <summary>
		/// The renderer used when the tree's render mode is Default.
		/// </summary>
		public TreeRenderer SystemRenderer
		{
			get { return m_SystemRenderer; }
		}

		public override void Paint(Graphics g, Rectangle clipRectangle)
		{
			AdvTree tree = m_Tree;
			using (SolidBrush brush = new SolidBrush(tree.BackColor))
				g.FillRectangle(brush, tree.ClientRectangle);
			TreeRenderer renderer = tree.GetRenderer();
			if (renderer == null)
				renderer = m_SystemRenderer;

			GraphicsState state = g.Save();
			g.TranslateTransform(tree.AutoScrollPosition.X, tree.AutoScrollPosition.Y);
			g.ScaleTransform(tree.Zoom, tree.Zoom);
			foreach (ColumnHeader column in tree.Columns)
			{
				if (column.Visible)
					renderer.DrawColumnHeader(g, column, tree.Font);
			}
			int rowWidth = System.Math.Max(tree.TreeSize.Width, tree.ClientSize.Width);
			foreach (Node node in tree.GetCachedNodeList())
			{
				if (node.IsSelected && (tree.Focused || !tree.HideSelection))
				{
					Rectangle r = node.Bounds;
					if (tree.SelectionBoxStyle == eSelectionStyle.FullRowSelect)
						r = new Rectangle(0, r.Y, (int)(rowWidth / tree.Zoom), r.Height);
					renderer.DrawSelection(g, r, tree.SelectionBoxStyle, tree.Focused);
				}
				if (!node.ExpandPartBounds.IsEmpty)
					renderer.DrawExpandPart(g, node.ExpandPartBounds, node.Expanded, tree.ExpandButtonType);
				foreach (Cell cell in node.Cells)
				{
					if (!cell.Bounds.IsEmpty)
						renderer.DrawNodeCell(new NodeCellRendererEventArgs(g, cell, GetCellStyle(tree, cell), tree.GetColorScheme(), Point.Empty));
				}
			}
			g.Restore(state);
		}

		/// <summary>
		/// The cell's own style, else CellStyleDefault, else the default cell style of NodeStyle
		/// (the order NodeCellRenderer.GetCellFont takes); the tree's font and text colour fill in
		/// what the style leaves unset.
		/// </summary>
		private static ElementStyle GetCellStyle(AdvTree tree, Cell cell)
		{
			ElementStyle style = cell.StyleNormal;
			if (style == null)
				style = tree.CellStyleDefault;
			if (style == null)
				style = ElementStyle.GetDefaultCellStyle(tree.NodeStyle != null ? tree.NodeStyle : new ElementStyle());
			if (style.Font != null && !style.TextColor.IsEmpty)
				return style;
			style = ElementStyle.GetDefaultCellStyle(style);
			if (style.Font == null)
				style.Font = tree.Font;
			if (style.TextColor.IsEmpty)
				style.TextColor = tree.ForeColor;
			return style;
		}
	}
}
