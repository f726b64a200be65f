using System.Drawing;
using Borders;
using Geometry;
using ShapePainters;
using ShapePainting;

namespace ShapeLines
{
	/// <summary>
	/// A line between two points of the bounds, drawn with the border.
	/// </summary>
	internal class LineShape : IShapePainter
	{
		private GridPoint m_Start, m_End;
		private BorderFill m_Border;

		public LineShape(GridPoint start, GridPoint end, BorderFill border)
		{
			m_Start = start;
			m_End = end;
			m_Border = border;
		}

		public override void Paint(ShapePaintInfo p)
		{
			Point a = new Point(p.Bounds.X + m_Start.X, p.Bounds.Y + m_Start.Y);
			Point b = new Point(p.Bounds.X + m_End.X, p.Bounds.Y + m_End.Y);
			using (Pen pen = m_Border.CreatePen(Rectangle.FromLTRB(a.X, a.Y, b.X + 1, b.Y + 1)))
			{
				if (pen != null)
					p.Graphics.DrawLine(pen, a, b);
			}
		}
	}
}
