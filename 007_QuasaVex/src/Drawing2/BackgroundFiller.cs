using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex.Rendering;

namespace Drawing2
{
	/// <summary>
	/// Fills and borders drawn from colours and gradient colour tables. A gradient table whose End
	/// is empty draws its Start colour flat; an empty table draws nothing.
	/// </summary>
	internal static class BackgroundFiller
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
		public static void ii(Graphics g, GraphicsPath path, LinearGradientColorTable table)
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
		public static void o1ONsHgKA(Graphics g, GraphicsPath path, LinearGradientColorTable table, int width)
		{
			DrawGradientPath(g, path, Rectangle.Ceiling(path.GetBounds()), table, width);
		}

		/// <summary>
		/// Fills the path with a gradient from the first to the second colour.
		/// </summary>
		public static void spEska6gN(Graphics g, GraphicsPath path, Color start, Color end, int angle)
		{
			ii(g, path, new LinearGradientColorTable(start, end, angle));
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
		public static void J21EpjE2s(Graphics g, Point start, Point end, Color startColor, Color endColor, int angle, int width, float[] factors, float[] positions)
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
			using (GraphicsPath path = QuasaVex.RoundRectangleShapeDescriptor.CreatePath(r, cornerSize))
			using (Pen pen = new Pen(color))
				g.DrawPath(pen, path);
		}
	
		/// <summary>
		/// Draws the border of the rectangle with the gradient table, with round corners of the
		/// given size.
		/// </summary>
		public static void DrawBorder(Graphics g, Rectangle r, LinearGradientColorTable table, int width, int cornerSize)
		{
			r.Width--;
			r.Height--;
			using (GraphicsPath path = QuasaVex.RoundRectangleShapeDescriptor.CreatePath(r, cornerSize))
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
	}
}
