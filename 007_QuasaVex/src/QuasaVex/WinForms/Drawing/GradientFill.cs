using System.Drawing;

namespace QuasaVex.WinForms.Drawing
{
	/// <summary>
	/// A linear gradient fill through colour stops in ascending position, at an angle in degrees
	/// (90 runs from top to bottom).
	/// </summary>
	public class GradientFill : Fill
	{
		public ColorStop[] ColorStops;
		public float Angle = 90;

		public GradientFill(ColorStop[] colorStops)
		{
			this.ColorStops = colorStops;
		}

		public GradientFill(ColorStop[] colorStops, int angle) : this(colorStops)
		{
			this.Angle = angle;
		}

		public GradientFill(Color start, Color end, float angle) : this(new ColorStop[] { new ColorStop(start, 0f), new ColorStop(end, 1f) })
		{
			this.Angle = angle;
		}
	}
}
