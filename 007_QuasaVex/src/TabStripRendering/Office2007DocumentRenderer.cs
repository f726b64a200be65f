using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex;
using TabStripRendering;

namespace TabStripRendering
{
	/// <summary>
	/// Paints document tabs with a sloped side, as office documents show them.
	/// </summary>
	internal class Office2007DocumentRenderer : OutlineTabStripRenderer
	{
		protected override GraphicsPath CreateTabPath(TabItem tab, bool selected, bool primaryTabRow)
		{
			Rectangle r = tab.DisplayRectangle;
			r.Width -= 1;
			r.Height -= 1;
			GraphicsPath path = new GraphicsPath();
			int slope = System.Math.Min(r.Height, r.Width) / 3;
			switch (tab.TabAlignment)
			{
				case eTabStripAlignment.Bottom:
					path.AddLine(r.X, r.Y, r.X, r.Bottom);
					path.AddLine(r.X, r.Bottom, r.Right - slope, r.Bottom);
					path.AddLine(r.Right - slope, r.Bottom, r.Right, r.Y);
					break;
				case eTabStripAlignment.Left:
					path.AddLine(r.Right, r.Y, r.X, r.Y);
					path.AddLine(r.X, r.Y, r.X, r.Bottom - slope);
					path.AddLine(r.X, r.Bottom - slope, r.Right, r.Bottom);
					break;
				case eTabStripAlignment.Right:
					path.AddLine(r.X, r.Y, r.Right, r.Y);
					path.AddLine(r.Right, r.Y, r.Right, r.Bottom - slope);
					path.AddLine(r.Right, r.Bottom - slope, r.X, r.Bottom);
					break;
				default:
					path.AddLine(r.X, r.Bottom, r.X, r.Y);
					path.AddLine(r.X, r.Y, r.Right - slope, r.Y);
					path.AddLine(r.Right - slope, r.Y, r.Right, r.Bottom);
					break;
			}
			path.CloseAllFigures();
			return path;
		}
	}
}
