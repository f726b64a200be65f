using System.Drawing;

namespace QuasaVex.WinForms.Drawing
{
	/// <summary>A border of one colour and width.</summary>
	public class SolidBorder : Border
	{
		public Color Color;

		public SolidBorder(Color color, int width)
		{
			this.Color = color;
			this.Width = width;
		}
	}
}
