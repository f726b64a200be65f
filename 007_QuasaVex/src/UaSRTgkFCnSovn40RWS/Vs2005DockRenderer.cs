using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex;
using TabStripRendering;

namespace UaSRTgkFCnSovn40RWS
{
	/// <summary>
	/// Paints tabs as plain rectangles, as the tool windows of a docking layout show them.
	/// </summary>
	internal class Vs2005DockRenderer : ThemedTabStripRenderer
	{
		protected override GraphicsPath CreateTabPath(TabItem tab, bool selected, bool primaryTabRow)
		{
			Rectangle r = tab.DisplayRectangle;
			r.Width -= 1;
			r.Height -= 1;
			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(r);
			return path;
		}

		/// <summary>
		/// The border follows the tab's own outline.
		/// </summary>
		protected override void DrawTabBorder(TabItem tab, GraphicsPath path, TabColors colors, Graphics g)
		{
			if (colors.BorderColor.IsEmpty)
				return;
			using (Pen pen = new Pen(colors.BorderColor, 1))
				g.DrawPath(pen, path);
		}
	}
}
