using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Borders;
using Fills;
using Layout;
using QuasaVex;
using ShapePainters;
using ShapePainting;

namespace ShapeBuilders
{
	/// <summary>
	/// A rectangle shape: fill, border and corners, with inner shapes painted inside its padding.
	/// A child with a fixed size sits at the bottom right of the padded area, stretched where
	/// its fixed width or height is 0.
	/// </summary>
	internal class ShapeBuilder : IShapePainter
	{
		public ColorFill Background;
		public BorderFill Border;
		public int CornerRadius;
		public eCornerType CornerType = eCornerType.Square;
		public PaddingValues Corners;
		public List<IShapePainter> Inner;
		private ShapeSize m_FixedSize = new ShapeSize();
		private ShapeCorner m_CornerRadius;

		public ShapeBuilder()
		{
			Inner = GetChildren();
		}

		public ShapeBuilder(BorderFill border) : this()
		{
			Border = border;
		}

		public ShapeBuilder(ColorFill fill) : this()
		{
			Background = fill;
		}

		public ShapeBuilder(BorderFill border, ColorFill fill) : this()
		{
			Border = border;
			Background = fill;
		}

		public void SetFill(ColorFill fill)
		{
			Background = fill;
		}

		public void SetPadding(PaddingValues padding)
		{
			Corners = padding;
		}

		/// <summary>The fixed width and height; 0 takes the parent's.</summary>
		public ShapeSize GetFixedSize()
		{
			return m_FixedSize;
		}

		/// <summary>Round corners of separate horizontal and vertical size.</summary>
		public ShapeCorner GetCornerRadius()
		{
			if (m_CornerRadius == null)
				m_CornerRadius = new ShapeCorner();
			return m_CornerRadius;
		}

		public override void Paint(ShapePaintInfo p)
		{
			Rectangle r = p.Bounds;
			if (m_FixedSize.Width > 0)
			{
				r.X = r.Right - m_FixedSize.Width;
				r.Width = m_FixedSize.Width;
			}
			if (m_FixedSize.Height > 0)
			{
				r.Y = r.Bottom - m_FixedSize.Height;
				r.Height = m_FixedSize.Height;
			}
			if (r.Width <= 0 || r.Height <= 0)
				return;
			Graphics g = p.Graphics;
			using (GraphicsPath path = CreatePath(new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1)))
			{
				if (Background != null)
				{
					using (Brush brush = Background.CreateBrush(r))
					{
						if (brush != null)
						{
							if (IsRound)
								g.FillPath(brush, path);
							else
								g.FillRectangle(brush, r);
						}
					}
				}
				if (Border != null)
				{
					using (Pen pen = Border.CreatePen(r))
					{
						if (pen != null)
							g.DrawPath(pen, path);
					}
				}
			}
			Rectangle inner = r;
			if (Corners != null)
				inner = Rectangle.FromLTRB(r.X + Corners.Left, r.Y + Corners.Top, r.Right - Corners.Right, r.Bottom - Corners.Bottom);
			base.Paint(new ShapePaintInfo(g, inner));
		}

		private bool IsRound
		{
			get { return CornerType == eCornerType.Rounded && CornerRadius > 0 || m_CornerRadius != null && (m_CornerRadius.Horizontal > 0 || m_CornerRadius.Vertical > 0); }
		}

		private GraphicsPath CreatePath(Rectangle r)
		{
			GraphicsPath path = new GraphicsPath();
			int h = 0, v = 0;
			if (m_CornerRadius != null)
			{
				h = m_CornerRadius.Horizontal;
				v = m_CornerRadius.Vertical;
			}
			else if (CornerType == eCornerType.Rounded)
				h = v = CornerRadius;
			h = System.Math.Min(h * 2, r.Width);
			v = System.Math.Min(v * 2, r.Height);
			if (h <= 0 || v <= 0)
			{
				path.AddRectangle(r);
				return path;
			}
			path.AddArc(r.X, r.Y, h, v, 180, 90);
			path.AddArc(r.Right - h, r.Y, h, v, 270, 90);
			path.AddArc(r.Right - h, r.Bottom - v, h, v, 0, 90);
			path.AddArc(r.X, r.Bottom - v, h, v, 90, 90);
			path.CloseFigure();
			return path;
		}
	}

	/// <summary>A fixed width and height of a shape.</summary>
	internal class ShapeSize
	{
		public int Width, Height;
	}

	/// <summary>The horizontal and vertical radius of a shape's corners.</summary>
	internal class ShapeCorner
	{
		public int Horizontal, Vertical;
	}
}
