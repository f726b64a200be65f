using System.Drawing;
using System.Drawing.Drawing2D;
using AdvTreeRendering;
using QuasaVex.Rendering;
using QuasaVex.WinForms.Drawing;
using Runtime;

namespace QuasaVex.AdvTree.Display
{
	/// <summary>
	/// Paints the parts of a tree: cells, the selection, expand buttons and column headers, in
	/// the colours of the tree colour table.
	/// </summary>
	public class TreeRenderer
	{
		private TreeColorTable m_ColorTable = null;

		/// <summary>
		/// The colours used; by default the AdvTree table of the global Office 2007 renderer.
		/// </summary>
		public TreeColorTable ColorTable
		{
			get
			{
				if (m_ColorTable == null && GlobalManager.Renderer is Office2007Renderer)
					return ((Office2007Renderer)GlobalManager.Renderer).ColorTable.AdvTree;
				return m_ColorTable;
			}
			set { m_ColorTable = value; }
		}

		public virtual void DrawNodeCell(NodeCellRendererEventArgs e)
		{
			NodeCellRenderer.Render(e);
		}

		/// <summary>
		/// Paints the selection box; active is whether the tree has the focus.
		/// </summary>
		public virtual void DrawSelection(Graphics g, Rectangle bounds, eSelectionStyle style, bool active)
		{
			TreeSelectionColors colors = ColorTable == null ? null : ColorTable.Selection;
			SelectionColorTable table = null;
			if (colors != null)
			{
				if (style == eSelectionStyle.FullRowSelect)
					table = active ? colors.FullRowSelect : colors.FullRowSelectInactive;
				else if (style == eSelectionStyle.NodeMarker)
					table = active ? colors.NodeMarker : colors.NodeMarkerInactive;
				else
					table = active ? colors.HighlightCells : colors.HighlightCellsInactive;
			}
			if (table == null)
			{
				g.FillRectangle(SystemBrushes.Highlight, bounds);
				return;
			}
			FillRectangle(g, table.Fill, bounds);
			DrawBorder(g, table.Border, bounds);
			Rectangle inner = bounds;
			inner.Inflate(-1, -1);
			DrawBorder(g, table.InnerBorder, inner);
		}

		/// <summary>
		/// Paints a node's expand button in the middle of its bounds.
		/// </summary>
		public virtual void DrawExpandPart(Graphics g, Rectangle bounds, bool expanded, eExpandButtonType type)
		{
			if (type == eExpandButtonType.None)
				return;
			TreeExpandColorTable table = null;
			if (ColorTable != null)
				table = type == eExpandButtonType.Triangle ? ColorTable.ExpandTriangle : type == eExpandButtonType.Ellipse ? ColorTable.ExpandEllipse : ColorTable.ExpandRectangle;
			Fill fill = table == null ? null : expanded ? table.ExpandFill : table.CollapseFill;
			Border border = table == null ? null : expanded ? table.ExpandBorder : table.CollapseBorder;
			Fill foreground = table == null ? null : expanded ? table.ExpandForeground : table.CollapseForeground;
			Rectangle r = new Rectangle(bounds.X + (bounds.Width - 9) / 2, bounds.Y + (bounds.Height - 9) / 2, 8, 8);
			SmoothingMode mode = g.SmoothingMode;
			if (type == eExpandButtonType.Triangle)
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				Point[] points = expanded ? new Point[] { new Point(r.Right, r.Y + 2), new Point(r.Right, r.Bottom), new Point(r.X + 2, r.Bottom) }
					: new Point[] { new Point(r.X + 2, r.Y), new Point(r.Right - 1, r.Y + 4), new Point(r.X + 2, r.Bottom) };
				using (GraphicsPath path = new GraphicsPath())
				{
					path.AddPolygon(points);
					using (Brush brush = CreateBrush(fill, r, SystemColors.ControlText))
						g.FillPath(brush, path);
					using (Pen pen = CreatePen(border, SystemColors.ControlText))
						g.DrawPath(pen, path);
				}
				g.SmoothingMode = mode;
				return;
			}
			using (Brush brush = CreateBrush(fill, r, SystemColors.Window))
			using (Pen pen = CreatePen(border, SystemColors.ControlDark))
			{
				if (type == eExpandButtonType.Ellipse)
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.FillEllipse(brush, r);
					g.DrawEllipse(pen, r);
					g.SmoothingMode = mode;
				}
				else
				{
					g.FillRectangle(brush, r);
					g.DrawRectangle(pen, r);
				}
			}
			Color sign = foreground is SolidFill ? ((SolidFill)foreground).Color : SystemColors.ControlText;
			using (Pen pen = new Pen(sign))
			{
				g.DrawLine(pen, r.X + 2, r.Y + r.Height / 2, r.Right - 2, r.Y + r.Height / 2);
				if (!expanded)
					g.DrawLine(pen, r.X + r.Width / 2, r.Y + 2, r.X + r.Width / 2, r.Bottom - 2);
			}
		}

		public virtual void DrawColumnHeader(Graphics g, ColumnHeader column, Font font)
		{
			Rectangle r = column.Bounds;
			g.FillRectangle(SystemBrushes.Control, r);
			g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
			TextDrawingHelper.DrawText(g, column.Text, font, SystemColors.ControlText, r, eTextFormat.VerticalCenter | eTextFormat.SingleLine | eTextFormat.EndEllipsis);
		}

		private static void FillRectangle(Graphics g, Fill fill, Rectangle r)
		{
			if (fill == null || r.Width <= 0 || r.Height <= 0)
				return;
			using (Brush brush = CreateBrush(fill, r, Color.Empty))
			{
				if (brush != null)
					g.FillRectangle(brush, r);
			}
		}

		private static void DrawBorder(Graphics g, Border border, Rectangle r)
		{
			if (!(border is SolidBorder) || r.Width <= 0 || r.Height <= 0)
				return;
			using (Pen pen = CreatePen(border, Color.Empty))
				g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
		}

		/// <summary>
		/// A brush for a solid or gradient fill; for no fill, a solid brush of the default colour
		/// (or null when it is empty).
		/// </summary>
		private static Brush CreateBrush(Fill fill, Rectangle r, Color defaultColor)
		{
			if (fill is SolidFill)
				return new SolidBrush(((SolidFill)fill).Color);
			GradientFill gradient = fill as GradientFill;
			if (gradient != null && gradient.ColorStops.Length > 1)
			{
				LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(r.X, r.Y - 1, r.Width, r.Height + 1), gradient.ColorStops[0].Color, gradient.ColorStops[gradient.ColorStops.Length - 1].Color, gradient.Angle);
				ColorBlend blend = new ColorBlend(gradient.ColorStops.Length);
				for (int i = 0; i < gradient.ColorStops.Length; i++)
				{
					blend.Colors[i] = gradient.ColorStops[i].Color;
					blend.Positions[i] = gradient.ColorStops[i].Position;
				}
				brush.InterpolationColors = blend;
				return brush;
			}
			return defaultColor.IsEmpty ? null : new SolidBrush(defaultColor);
		}

		private static Pen CreatePen(Border border, Color defaultColor)
		{
			SolidBorder solid = border as SolidBorder;
			return solid != null ? new Pen(solid.Color, solid.Width) : new Pen(defaultColor);
		}
	}
}
