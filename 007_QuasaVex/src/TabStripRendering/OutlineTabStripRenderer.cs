using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex;

namespace TabStripRendering
{
	/// <summary>
	/// The painting of ThemedTabStripRenderer for tabs of another outline: each style gives its
	/// outline in CreateTabPath, and the border follows it.
	/// </summary>
	internal abstract class OutlineTabStripRenderer : ThemedTabStripRenderer
	{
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
