using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Turns the RGB integers, colours and hex texts of the colour tables into the colours drawn.
	/// Every overload ends in GetColor(Color), so a derived factory that changes that one method
	/// changes every colour of a table alike.
	/// </summary>
	public class ColorFactory
	{
		/// <summary>Gives the opaque colour of a 0xRRGGBB integer.</summary>
		public Color GetColor(int rgb)
		{
			return this.GetColor(ColorScheme.GetColor(rgb));
		}

		/// <summary>Gives the colour of a 0xRRGGBB integer with the given alpha (0 to 255).</summary>
		public Color GetColor(int alpha, int rgb)
		{
			return this.GetColor(Color.FromArgb(alpha, ColorScheme.GetColor(rgb)));
		}

		/// <summary>Gives the colour of a hex text; text that is no hex colour gives Color.Empty.</summary>
		public Color GetColor(string hex)
		{
			Color color = ColorScheme.GetColor(hex);
			return color.IsEmpty ? color : this.GetColor(color);
		}

		/// <summary>The plain factory gives the colour unchanged.</summary>
		public virtual Color GetColor(Color color)
		{
			return color;
		}
	}
}
