using System.Drawing;
using QuasaVex.Rendering;

namespace Borders
{
	/// <summary>
	/// The border of a shape: a colour or a gradient, and a width. A border set to null draws
	/// nothing.
	/// </summary>
	internal class BorderFill
	{
		private LinearGradientColorTable m_Colors;
		public int Width = 1;

		public BorderFill(int width)
		{
			Width = width;
		}

		public BorderFill(LinearGradientColorTable colors)
		{
			m_Colors = colors;
		}

		public BorderFill(Color color, int width)
		{
			m_Colors = new LinearGradientColorTable(color);
			Width = width;
		}

		public void Set(LinearGradientColorTable colors)
		{
			m_Colors = colors;
		}

		public Color Color
		{
			set { m_Colors = new LinearGradientColorTable(value); }
		}

		/// <summary>
		/// A pen for the border over the bounds, or null when there is no border to draw.
		/// </summary>
		public Pen CreatePen(Rectangle bounds)
		{
			if (m_Colors == null || m_Colors.IsEmpty || Width <= 0)
				return null;
			if (m_Colors.End.IsEmpty)
				return new Pen(m_Colors.Start, Width);
			using (Brush brush = Drawing.BackgroundFiller.CreateBrush(bounds, m_Colors))
				return new Pen(brush, Width);
		}
	}
}
