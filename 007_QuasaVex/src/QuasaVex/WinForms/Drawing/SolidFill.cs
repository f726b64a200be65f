using System.Drawing;

namespace QuasaVex.WinForms.Drawing
{
	/// <summary>A fill with one colour.</summary>
	public class SolidFill : Fill
	{
		public Color Color;

		public SolidFill(Color color)
		{
			this.Color = color;
		}
	}
}
