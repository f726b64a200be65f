using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Drawing
{
	internal static partial class BackgroundFiller
	{
		public static void FillRectangle(Graphics g, Rectangle r, Color color)
		{
			if (color.IsEmpty || r.Width <= 0 || r.Height <= 0)
				return;
			using (SolidBrush brush = new SolidBrush(color))
				g.FillRectangle(brush, r);
		}

		/// <summary>
		/// Fills with a vertical gradient from start to end; an empty end fills with start only.
		/// </summary>
		public static void FillRectangle(Graphics g, Rectangle r, Color start, Color end)
		{
			if (end.IsEmpty)
				FillRectangle(g, r, start);
			else
				FillRectangle(g, r, start, end, 90);
		}

		public static void DrawRoundRectangle(Graphics g, Pen pen, Rectangle r, int cornerSize)
		{
			using (GraphicsPath path = GetRoundRectanglePath(r, cornerSize))
				g.DrawPath(pen, path);
		}

		/// <summary>
		/// The outline of a rectangle with rounded corners of the given size.
		/// </summary>
		public static GraphicsPath GetRoundRectanglePath(Rectangle r, int cornerSize)
		{
			GraphicsPath path = new GraphicsPath();
			if (cornerSize <= 0)
			{
				path.AddRectangle(r);
				return path;
			}
			int d = cornerSize * 2;
			path.AddArc(r.X, r.Y, d, d, 180, 90);
			path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
			path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
			path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// The extra style bars paint with: double buffering.
		/// </summary>
		public static ControlStyles GetDoubleBufferStyle()
		{
			return ControlStyles.OptimizedDoubleBuffer;
		}
	}
}
