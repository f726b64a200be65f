using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex.Rendering;

namespace Drawing
{
	/// <summary>
	/// Fills and borders drawn from colours and gradient colour tables. A gradient table whose End
	/// is empty draws its Start colour flat; an empty table draws nothing.
	/// </summary>
	internal static partial class BackgroundFiller
	{
		/// <summary>
		/// A brush for the gradient table over the rectangle, or null when the table is empty.
		/// </summary>
		public static Brush CreateBrush(Rectangle r, LinearGradientColorTable table)
		{
			if (table == null || table.IsEmpty)
				return null;
			if (table.End.IsEmpty || r.Width <= 0 || r.Height <= 0)
				return new SolidBrush(table.Start);
			return new LinearGradientBrush(r, table.Start, table.End, table.GradientAngle);
		}

		public static void FillGradientRectangle(Graphics g, Rectangle r, LinearGradientColorTable table)
		{
			using (Brush brush = CreateBrush(r, table))
			{
				if (brush != null)
					g.FillRectangle(brush, r);
			}
		}

		public static void FillGradientRectangle(Graphics g, Rectangle r, Color start, Color end, int angle)
		{
			FillGradientRectangle(g, r, new LinearGradientColorTable(start, end, angle));
		}

		public static void FillRectangle(Graphics g, Rectangle r, Color start, Color end, int angle)
		{
			FillGradientRectangle(g, r, start, end, angle);
		}

		public static void FillRectangle(Graphics g, Rectangle r, LinearGradientColorTable table)
		{
			FillGradientRectangle(g, r, table);
		}

		/// <summary>
		/// Fills the path with the gradient table.
		/// </summary>
		public static void FillGradientPath(Graphics g, GraphicsPath path, LinearGradientColorTable table)
		{
			using (Brush brush = CreateBrush(Rectangle.Ceiling(path.GetBounds()), table))
			{
				if (brush != null)
					g.FillPath(brush, path);
			}
		}

		/// <summary>
		/// Draws the outline of the path with the gradient table.
		/// </summary>
		public static void DrawGradientPathBorder(Graphics g, GraphicsPath path, LinearGradientColorTable table, int width)
		{
			DrawGradientPath(g, path, Rectangle.Ceiling(path.GetBounds()), table, width);
		}

		/// <summary>
		/// Fills the path with a gradient from the first to the second colour.
		/// </summary>
		public static void FillGradientPath(Graphics g, GraphicsPath path, Color start, Color end, int angle)
		{
			FillGradientPath(g, path, new LinearGradientColorTable(start, end, angle));
		}

		public static void DrawGradientPath(Graphics g, GraphicsPath path, Rectangle r, LinearGradientColorTable table, int width)
		{
			using (Brush brush = CreateBrush(r, table))
			{
				if (brush == null)
					return;
				using (Pen pen = new Pen(brush, width))
					g.DrawPath(pen, path);
			}
		}

		public static void DrawGradientLine(Graphics g, Point start, Point end, LinearGradientColorTable table, int width)
		{
			Rectangle r = new Rectangle(start.X, start.Y, end.X - start.X + 1, end.Y - start.Y + 1);
			using (Brush brush = CreateBrush(r, table))
			{
				if (brush == null)
					return;
				using (Pen pen = new Pen(brush, width))
					g.DrawLine(pen, start, end);
			}
		}

		/// <summary>
		/// Draws a line whose colour runs from the first to the second colour with the blend
		/// given by factors and positions.
		/// </summary>
		public static void DrawBlendLine(Graphics g, Point start, Point end, Color startColor, Color endColor, int angle, int width, float[] factors, float[] positions)
		{
			Rectangle r = new Rectangle(start.X, start.Y, end.X - start.X + 1, end.Y - start.Y + 1);
			using (LinearGradientBrush brush = new LinearGradientBrush(r, startColor, endColor, angle))
			{
				Blend blend = new Blend(factors.Length);
				blend.Factors = factors;
				blend.Positions = positions;
				brush.Blend = blend;
				using (Pen pen = new Pen(brush, width))
					g.DrawLine(pen, start, end);
			}
		}

		public static void DrawRectangle(Graphics g, Pen pen, Rectangle r)
		{
			g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
		}

		public static void DrawRectangle(Graphics g, Color color, Rectangle r)
		{
			using (Pen pen = new Pen(color))
				DrawRectangle(g, pen, r);
		}

		public static void DrawBorder(Graphics g, Color color, Rectangle r)
		{
			if (!color.IsEmpty)
				DrawRectangle(g, color, r);
		}

		public static void DrawRoundRectangle(Graphics g, Color color, Rectangle r, int cornerSize)
		{
			if (color.IsEmpty)
				return;
			r.Width--;
			r.Height--;
			using (Pen pen = new Pen(color))
				DrawRoundRectangle(g, pen, r, cornerSize);
		}
	
		/// <summary>
		/// Draws the border of the rectangle with the gradient table, with round corners of the
		/// given size.
		/// </summary>
		public static void DrawBorder(Graphics g, Rectangle r, LinearGradientColorTable table, int width, int cornerSize)
		{
			r.Width--;
			r.Height--;
			using (GraphicsPath path = GetRoundRectanglePath(r, cornerSize))
				DrawGradientPath(g, path, r, table, width);
		}

		public static void DrawLine(Graphics g, Point start, Point end, Color color, int width)
		{
			if (color.IsEmpty)
				return;
			using (Pen pen = new Pen(color, width))
				g.DrawLine(pen, start, end);
		}

		/// <summary>
		/// Fills the rectangle with a gradient whose blend is given by factors and positions.
		/// </summary>
		public static void FillBlendRectangle(Graphics g, Rectangle r, Color start, Color end, int angle, float[] factors, float[] positions)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			using (LinearGradientBrush brush = new LinearGradientBrush(r, start, end, angle))
			{
				Blend blend = new Blend(factors.Length);
				blend.Factors = factors;
				blend.Positions = positions;
				brush.Blend = blend;
				g.FillRectangle(brush, r);
			}
		}
	
		public static Brush CreateBrush(Rectangle r, QuasaVex.GradientColorTable table)
		{
			if (table == null)
				return null;
			return CreateGradientBrush(r, table.Colors, table.LinearGradientAngle, table.GradientType);
		}

		/// <summary>
		/// A brush for the colour stops: one stop gives a flat colour, none gives null. A radial
		/// gradient runs from the first stop at the centre to the last at the edge.
		/// </summary>
		public static Brush CreateGradientBrush(Rectangle r, QuasaVex.BackgroundColorBlendCollection blends, int angle, QuasaVex.eGradientType type)
		{
			if (blends == null || blends.Count == 0 || r.Width <= 0 || r.Height <= 0)
				return null;
			if (blends.Count == 1)
				return new SolidBrush(blends[0].Color);
			ColorBlend blend = blends.GetColorBlend();
			if (type == QuasaVex.eGradientType.Radial)
			{
				GraphicsPath path = new GraphicsPath();
				path.AddEllipse(r);
				PathGradientBrush radial = new PathGradientBrush(path);
				// A path brush's blend runs from the edge (0) to the centre (1).
				System.Array.Reverse(blend.Colors);
				System.Array.Reverse(blend.Positions);
				for (int i = 0; i < blend.Positions.Length; i++)
					blend.Positions[i] = 1f - blend.Positions[i];
				radial.InterpolationColors = blend;
				return radial;
			}
			LinearGradientBrush brush = new LinearGradientBrush(r, blends[0].Color, blends[blends.Count - 1].Color, angle);
			brush.InterpolationColors = blend;
			return brush;
		}

		/// <summary>
		/// Fills the rectangle with a gradient from the first to the second colour, or flat when
		/// the second is empty.
		/// </summary>
		public static void FillVerticalGradientRectangle(Graphics g, Rectangle r, Color start, Color end)
		{
			FillGradientRectangle(g, r, start, end, 90);
		}

		public static void DrawRectangleBorder(Graphics g, Color color, Rectangle r)
		{
			DrawRectangle(g, color, r);
		}

		public static void DrawRoundGradientBorder(Graphics g, Color color, Rectangle r, int cornerSize)
		{
			DrawRoundRectangle(g, color, r, cornerSize);
		}

		public static void PaintBorder(Graphics g, GraphicsPath path, LinearGradientColorTable table, int width)
		{
			DrawGradientPathBorder(g, path, table, width);
		}

		public static void PaintFill(Graphics g, GraphicsPath path, LinearGradientColorTable table)
		{
			FillGradientPath(g, path, table);
		}

		public static void PaintItemLinearGradientBackground(Graphics g, Rectangle r, LinearGradientColorTable table)
		{
			FillGradientRectangle(g, r, table);
		}

		public static void DrawLine(Graphics g, int x1, int y1, int x2, int y2, Color color, int width)
		{
			DrawLine(g, new Point(x1, y1), new Point(x2, y2), color, width);
		}

		public static void PaintLine(Graphics g, int x1, int y1, int x2, int y2, Color color, int width)
		{
			DrawLine(g, x1, y1, x2, y2, color, width);
		}

		public static void PaintRectangle(Graphics g, Rectangle r, LinearGradientColorTable table, int width)
		{
			DrawBorder(g, r, table, width, 0);
		}

		public static void PaintRectangleRelative(Graphics g, Rectangle r, LinearGradientColorTable table, int width, int cornerSize)
		{
			DrawBorder(g, r, table, width, cornerSize);
		}
	
		public static LinearGradientBrush CreateLinearGradientBrush(Rectangle r, Color start, Color end, float angle)
		{
			return Drawing.GradientBrushFactory.CreateLinearBrush(r, start, end, (int)angle);
		}

		/// <summary>
		/// The text rendering hint for smoothed painting: ClearType where the system smooths fonts,
		/// else anti-aliased grid-fit.
		/// </summary>
		public static System.Drawing.Text.TextRenderingHint GetTextRenderingHint()
		{
			return System.Windows.Forms.SystemInformation.IsFontSmoothingEnabled ? System.Drawing.Text.TextRenderingHint.ClearTypeGridFit : System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
		}

		/// <summary>
		/// Fills the rectangle with the colour, or with a gradient to the second colour when it is
		/// not empty; an empty first colour fills nothing.
		/// </summary>
		public static void MultiColorFillRectangle(Graphics g, Rectangle r, Color color, Color color2)
		{
			if (!color.IsEmpty && r.Width > 0 && r.Height > 0)
				FillRectangle(g, r, color, color2);
		}
	}
}
