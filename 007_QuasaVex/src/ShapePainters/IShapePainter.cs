using System.Collections.Generic;
using ShapePainting;

namespace ShapePainters
{
	/// <summary>
	/// A shape made of child shapes, each painted into the same bounds.
	/// </summary>
	internal class IShapePainter
	{
		private List<IShapePainter> m_Children = new List<IShapePainter>();

		public List<IShapePainter> GetChildren()
		{
			return m_Children;
		}

		public virtual void Paint(ShapePaintInfo p)
		{
			foreach (IShapePainter child in m_Children)
				child.Paint(p);
		}
	}

	/// <summary>
	/// A path (Image) filled with Background, centred in the bounds.
	/// </summary>
	internal class GraphicsStateScope : IShapePainter
	{
		public System.Drawing.Drawing2D.GraphicsPath Image;
		public Fills.ColorFill Background;

		public override void Paint(ShapePaintInfo p)
		{
			if (Image == null || Background == null)
				return;
			System.Drawing.RectangleF pathBounds = Image.GetBounds();
			using (System.Drawing.Drawing2D.GraphicsPath path = (System.Drawing.Drawing2D.GraphicsPath)Image.Clone())
			using (System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix())
			{
				m.Translate(p.Bounds.X + (p.Bounds.Width - pathBounds.Width) / 2 - pathBounds.X, p.Bounds.Y + (p.Bounds.Height - pathBounds.Height) / 2 - pathBounds.Y);
				path.Transform(m);
				using (System.Drawing.Brush brush = Background.CreateBrush(System.Drawing.Rectangle.Ceiling(path.GetBounds())))
				{
					if (brush != null)
						p.Graphics.FillPath(brush, path);
				}
			}
			base.Paint(p);
		}
	}
}
