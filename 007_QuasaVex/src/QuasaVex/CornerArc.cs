namespace QuasaVex
{
	/// <summary>
	/// The arc of one rounded corner: the ellipse's bounds and the angles to draw, as
	/// GraphicsPath.AddArc takes them.
	/// </summary>
	internal class CornerArc
	{
		public int X, Y, Width, Height, StartAngle, SweepAngle;

		public CornerArc(int x, int y, int width, int height, int startAngle, int sweepAngle)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
			StartAngle = startAngle;
			SweepAngle = sweepAngle;
		}
	}
}
