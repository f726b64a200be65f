using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// A colour factory that mixes every colour half and half with one blend colour, for example to
	/// derive disabled colours from the default ones. The alpha of the given colour is kept.
	/// </summary>
	public class ColorBlendFactory : ColorFactory
	{
		private Color m_BlendColor;

		public ColorBlendFactory(Color blendColor)
		{
			m_BlendColor = blendColor;
		}

		public override Color GetColor(Color color)
		{
			return Blend(color, m_BlendColor);
		}

		/// <summary>
		/// Mixes the red, green and blue of both colours half and half and keeps the alpha of the
		/// first.
		/// </summary>
		public static Color Blend(Color color, Color blendColor)
		{
			return Color.FromArgb(color.A, (color.R + blendColor.R) / 2, (color.G + blendColor.G) / 2, (color.B + blendColor.B) / 2);
		}
	}
}
