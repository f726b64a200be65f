using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex;
using QuasaVex.Rendering;

namespace Fills
{
	/// <summary>
	/// The fill of a shape: a blend of colour stops when Gradient holds any, else a two-colour
	/// gradient or a flat colour, drawn at AngleWidth degrees.
	/// </summary>
	internal class ColorFill
	{
		private Color m_Start = Color.Empty, m_End = Color.Empty;
		public int AngleWidth = 90;
		public BackgroundColorBlendCollection Gradient;

		public ColorFill()
		{
		}

		public ColorFill(LinearGradientColorTable colors)
		{
			Assign(colors);
		}

		public ColorFill(Color color)
		{
			m_Start = color;
		}

		public void Assign(LinearGradientColorTable colors)
		{
			m_Start = colors == null ? Color.Empty : colors.Start;
			m_End = colors == null ? Color.Empty : colors.End;
			if (colors != null)
				AngleWidth = colors.GradientAngle;
		}

		public Color Color
		{
			set
			{
				m_Start = value;
				m_End = Color.Empty;
			}
		}

		/// <summary>
		/// A brush for the fill over the bounds, or null when there is nothing to fill.
		/// </summary>
		public Brush CreateBrush(Rectangle bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return null;
			if (Gradient != null && Gradient.Count > 1)
			{
				BackgroundColorBlend first = Gradient[0], last = Gradient[Gradient.Count - 1];
				LinearGradientBrush brush = new LinearGradientBrush(bounds, first.Color, last.Color, AngleWidth);
				if (first.Position == 0f && last.Position == 1f)
					brush.InterpolationColors = Gradient.GetColorBlend();
				return brush;
			}
			if (m_Start.IsEmpty)
				return null;
			if (m_End.IsEmpty)
				return new SolidBrush(m_Start);
			return new LinearGradientBrush(bounds, m_Start, m_End, AngleWidth);
		}
	}
}
