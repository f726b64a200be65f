using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex;
using TabStripRendering;

namespace TabStripRendering
{
	/// <summary>
	/// Paints tabs as plain rectangles, as the tool windows of a docking layout show them.
	/// </summary>
	internal class Vs2005DockRenderer : OutlineTabStripRenderer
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
	}
}
