using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex;
using TabStripRendering;

namespace TabStripRendering
{
	/// <summary>
	/// Paints tabs as round-ended headers.
	/// </summary>
	internal class RoundHeaderRenderer : OutlineTabStripRenderer
	{
		protected override GraphicsPath CreateTabPath(TabItem tab, bool selected, bool primaryTabRow)
		{
			Rectangle r = tab.DisplayRectangle;
			r.Width -= 1;
			r.Height -= 1;
			int radius = System.Math.Max(1, System.Math.Min(r.Width, r.Height) / 2);
			GraphicsPath path = new GraphicsPath();
			foreach (RoundedCorner corner in new RoundedCorner[] { RoundedCorner.TopLeft, RoundedCorner.TopRight, RoundedCorner.BottomRight, RoundedCorner.BottomLeft })
			{
				CornerArc arc = CreateCornerArc(r, radius, corner);
				path.AddArc(arc.X, arc.Y, arc.Width, arc.Height, arc.StartAngle, arc.SweepAngle);
			}
			path.CloseAllFigures();
			return path;
		}
	}
}
