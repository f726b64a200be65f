using System.Drawing;
using System.Drawing.Drawing2D;
using Layout;

namespace Geometry
{
	/// <summary>
	/// Small shapes drawn on grips and splitters.
	/// </summary>
	internal static class PathBuilder
	{
		/// <summary>
		/// A triangle of the given size at the point, pointing towards the side.
		/// </summary>
		public static GraphicsPath CreateRoundedPath(Point p, int size, BorderSide side)
		{
			int half = size / 2;
			Point[] points;
			switch (side)
			{
				case BorderSide.Top:
					points = new Point[] { new Point(p.X, p.Y + half), new Point(p.X + size, p.Y + half), new Point(p.X + half, p.Y) };
					break;
				case BorderSide.Bottom:
					points = new Point[] { new Point(p.X, p.Y), new Point(p.X + size, p.Y), new Point(p.X + half, p.Y + half) };
					break;
				case BorderSide.Left:
					points = new Point[] { new Point(p.X + half, p.Y), new Point(p.X + half, p.Y + size), new Point(p.X, p.Y + half) };
					break;
				default:
					points = new Point[] { new Point(p.X, p.Y), new Point(p.X, p.Y + size), new Point(p.X + half, p.Y + half) };
					break;
			}
			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(points);
			return path;
		}
	}
}
