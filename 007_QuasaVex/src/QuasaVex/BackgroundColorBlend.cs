using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// One stop of a background blend: a colour at a position from 0 (start) to 1 (end).
	/// </summary>
	public class BackgroundColorBlend
	{
		public Color Color;
		public float Position;

		public BackgroundColorBlend(Color color, float position)
		{
			this.Color = color;
			this.Position = position;
		}
	}
}
