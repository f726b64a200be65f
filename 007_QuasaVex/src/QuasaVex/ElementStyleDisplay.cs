using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuasaVex
{
	/// <summary>
	/// Paints element styles: background, border with its corners, and text.
	/// </summary>
	internal static class ElementStyleDisplay
	{
		/// <summary>
		/// Adds the arc of one round corner of the rectangle to the path.
		/// </summary>
		public static void Ps3BXaivo(GraphicsPath path, Rectangle r, int cornerSize, RoundedCorner corner)
		{
			int d = cornerSize * 2;
			if (d <= 0)
			{
				switch (corner)
				{
					case RoundedCorner.TopLeft: path.AddLine(r.X, r.Y, r.X, r.Y); break;
					case RoundedCorner.TopRight: path.AddLine(r.Right, r.Y, r.Right, r.Y); break;
					case RoundedCorner.BottomRight: path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom); break;
					case RoundedCorner.BottomLeft: path.AddLine(r.X, r.Bottom, r.X, r.Bottom); break;
				}
				return;
			}
			switch (corner)
			{
				case RoundedCorner.TopLeft: path.AddArc(r.X, r.Y, d, d, 180, 90); break;
				case RoundedCorner.TopRight: path.AddArc(r.Right - d, r.Y, d, d, 270, 90); break;
				case RoundedCorner.BottomRight: path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90); break;
				case RoundedCorner.BottomLeft: path.AddArc(r.X, r.Bottom - d, d, d, 90, 90); break;
			}
		}
	}
}
