using System.Drawing;

namespace QuasaVex.WinForms.Drawing
{
	/// <summary>A colour at a position from 0 (start) to 1 (end) of a gradient.</summary>
	public class ColorStop
	{
		public Color Color;
		public float Position;

		public ColorStop(Color color, float position)
		{
			this.Color = color;
			this.Position = position;
		}
	}
}
