using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using AdvTreeRendering;
using ColumnLayout;
using Elements;
using LayoutModel;
using Runtime;

namespace QuasaVex.AdvTree.Layout
{
	/// <summary>
	/// Places the displayed nodes of a tree (the top level and the children of expanded nodes)
	/// one row each, their cells in the columns or one after the other, and each cell's check box,
	/// image and text. Positions are unzoomed; the maximum size is zoomed.
	/// </summary>
	internal class TreeLayout
	{
		private const int CheckBoxSize = 13;
		private const int PartSpacing = 2;
		private const int CellSpacing = 4;

		private AdvTree m_Tree;
		private Rectangle m_ClientArea;
		public int NodeVerticalSpacing = 0;
		public LeftRightAlignment LeftRight = LeftRightAlignment.Left;
		private int m_MaximumWidth = 0;
		private int m_MaximumHeight = 0;

		public TreeLayout(AdvTree tree, Rectangle clientArea)
		{
			m_Tree = tree;
			m_ClientArea = clientArea;
		}

		public Rectangle ClientArea
		{
			get { return m_ClientArea; }
			set { m_ClientArea = value; }
		}

		public int MaximumWidth
		{
			get { return m_MaximumWidth; }
		}

		public int MaximumHeight
		{
			get { return m_MaximumHeight; }
		}

		public void PerformLayout(Graphics g)
		{
			float zoom = m_Tree.Zoom;
			ArrayList nodes = new ArrayList();
			AddDisplayed(m_Tree.Nodes, nodes);
			foreach (Node node in nodes)
			{
				foreach (Cell cell in node.Cells)
					cell.m_Bounds = new Rectangle(Point.Empty, MeasureCell(g, cell));
			}

			ColumnHeaderCollection columns = m_Tree.Columns;
			int y = 0;
			if (columns.Count > 0)
			{
				for (int i = 0; i < columns.Count; i++)
				{
					int width = 0;
					foreach (Node node in nodes)
					{
						if (i < node.Cells.Count)
							width = Math.Max(width, node.Cells[i].m_Bounds.Width + (i == 0 ? m_Tree.Indent * node.Level + m_Tree.ExpandWidth : 0));
					}
					columns[i].Width.SetAutoSizeWidth(width);
				}
				global::TreeLayout.NodeLayoutContext context = new global::TreeLayout.NodeLayoutContext();
				context.TreeColumns = columns;
				context.Styles = m_Tree.Styles;
				context.StyleRenderer = m_Tree.Font;
				context.ColumnHeaderStyle = new ElementStyle();
				context.ColumnHeaderStyle.PaddingTop = 2;
				context.ColumnHeaderStyle.PaddingBottom = 2;
				ElementStyleLayout.SetStyleHeight(context.ColumnHeaderStyle, m_Tree.Font);
				y = ColumnLayoutHelper.LayoutColumns(context, 0, 0, (int)(m_ClientArea.Width / zoom), 1);
			}

			int maxWidth = columns.Count > 0 ? columns.Bounds.Right : 0;
			foreach (Node node in nodes)
			{
				int height = 0;
				foreach (Cell cell in node.Cells)
					height = Math.Max(height, cell.m_Bounds.Height);
				int x = m_Tree.Indent * node.Level;
				node.m_ExpandPartBounds = node.Nodes.Count > 0 ? new Rectangle(x, y, m_Tree.ExpandWidth, height) : Rectangle.Empty;
				x += m_Tree.ExpandWidth;
				Rectangle nodeBounds = Rectangle.Empty;
				for (int i = 0; i < node.Cells.Count; i++)
				{
					Cell cell = node.Cells[i];
					Rectangle bounds;
					if (i < columns.Count)
					{
						int left = i == 0 ? Math.Max(x, columns[i].Bounds.X) : columns[i].Bounds.X;
						bounds = columns[i].Visible ? new Rectangle(left, y, Math.Max(0, columns[i].Bounds.Right - left), height) : Rectangle.Empty;
					}
					else if (columns.Count > 0)
						bounds = Rectangle.Empty;
					else
					{
						bounds = new Rectangle(x, y, cell.m_Bounds.Width, height);
						x = bounds.Right + CellSpacing;
					}
					PlaceParts(cell, bounds);
					if (!bounds.IsEmpty)
						nodeBounds = nodeBounds.IsEmpty ? bounds : Rectangle.Union(nodeBounds, bounds);
				}
				node.m_Bounds = nodeBounds;
				maxWidth = Math.Max(maxWidth, nodeBounds.Right);
				y += height + NodeVerticalSpacing;
			}
			m_Tree.SetCachedNodeList(nodes);
			m_MaximumWidth = (int)Math.Ceiling(maxWidth * zoom);
			m_MaximumHeight = (int)Math.Ceiling(y * zoom);
		}

		private void AddDisplayed(NodeCollection collection, ArrayList list)
		{
			foreach (Node node in collection)
			{
				if (!node.Visible)
					continue;
				list.Add(node);
				if (node.Expanded)
					AddDisplayed(node.Nodes, list);
			}
		}

		/// <summary>
		/// The size of the cell's check box, image and text side by side.
		/// </summary>
		private Size MeasureCell(Graphics g, Cell cell)
		{
			Font font = NodeCellRenderer.GetCellFont(m_Tree, cell);
			Size size = new Size(0, font.Height);
			if (cell.CheckBoxVisible)
				size = new Size(size.Width + CheckBoxSize + PartSpacing, Math.Max(size.Height, CheckBoxSize));
			Size image = cell.Images.GetLargestImageSize();
			if (!image.IsEmpty)
				size = new Size(size.Width + image.Width + PartSpacing, Math.Max(size.Height, image.Height));
			Size text;
			ElementBase markup = cell.GetTextMarkup();
			if (markup != null)
			{
				markup.Measure(new Size(short.MaxValue, short.MaxValue), new RenderContext(g, font, Color.Empty, false));
				text = markup.Bounds.Size;
			}
			else
				text = TextDrawingHelper.MeasureTextSize(g, cell.Text, font);
			return new Size(size.Width + text.Width, Math.Max(size.Height, text.Height));
		}

		private void PlaceParts(Cell cell, Rectangle bounds)
		{
			cell.m_Bounds = bounds;
			int x = bounds.X;
			cell.m_CheckBoxBounds = Rectangle.Empty;
			cell.m_ImageBounds = Rectangle.Empty;
			if (bounds.IsEmpty)
			{
				cell.m_TextBounds = Rectangle.Empty;
				return;
			}
			if (cell.CheckBoxVisible)
			{
				cell.m_CheckBoxBounds = new Rectangle(x, bounds.Y + (bounds.Height - CheckBoxSize) / 2, CheckBoxSize, CheckBoxSize);
				x += CheckBoxSize + PartSpacing;
			}
			Size image = cell.Images.GetLargestImageSize();
			if (!image.IsEmpty)
			{
				cell.m_ImageBounds = new Rectangle(x, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
				x += image.Width + PartSpacing;
			}
			cell.m_TextBounds = new Rectangle(x, bounds.Y, Math.Max(0, bounds.Right - x), bounds.Height);
		}
	}
}
