using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex;
using TabStripRendering;

namespace TabStripRendering
{
	/// <summary>
	/// Paints tabs in the look of a system theme: rectangles with the two corners away from the page rounded.
	/// </summary>
	internal class SimulatedThemeRenderer : OutlineTabStripRenderer
	{
		protected override GraphicsPath CreateTabPath(TabItem tab, bool selected, bool primaryTabRow)
		{
			Rectangle r = tab.DisplayRectangle;
			r.Width -= 1;
			r.Height -= 1;
			eTabStripAlignment side = tab.TabAlignment;
			GraphicsPath path = new GraphicsPath();
			// The corners are taken clockwise; the two on the page side stay square.
			foreach (RoundedCorner corner in new RoundedCorner[] { RoundedCorner.TopLeft, RoundedCorner.TopRight, RoundedCorner.BottomRight, RoundedCorner.BottomLeft })
			{
				bool top = corner == RoundedCorner.TopLeft || corner == RoundedCorner.TopRight;
				bool left = corner == RoundedCorner.TopLeft || corner == RoundedCorner.BottomLeft;
				bool pageSide = side == eTabStripAlignment.Top ? !top : side == eTabStripAlignment.Bottom ? top : side == eTabStripAlignment.Left ? !left : left;
				if (pageSide)
				{
					Point p = new Point(left ? r.X : r.Right, top ? r.Y : r.Bottom);
					path.AddLine(p, p);
				}
				else
				{
					CornerArc arc = CreateCornerArc(r, 2, corner);
					path.AddArc(arc.X, arc.Y, arc.Width, arc.Height, arc.StartAngle, arc.SweepAngle);
				}
			}
			path.CloseAllFigures();
			return path;
		}
	}
}
