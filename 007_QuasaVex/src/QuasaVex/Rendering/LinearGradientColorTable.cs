using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Two colours and an angle that describe a linear gradient. An End of Color.Empty means the
	/// Start colour is drawn flat.
	/// </summary>
	public class LinearGradientColorTable
	{
		/// <summary>Gets or sets the start colour.</summary>
		public Color Start = Color.Empty;

		/// <summary>Gets or sets the end colour.</summary>
		public Color End = Color.Empty;

		/// <summary>Gets or sets the gradient angle in degrees; 90 runs from top to bottom.</summary>
		public int GradientAngle = 90;

		public LinearGradientColorTable()
		{
		}

		public LinearGradientColorTable(Color color) : this(color, Color.Empty)
		{
		}

		public LinearGradientColorTable(Color start, Color end) : this(start, end, 90)
		{
		}

		public LinearGradientColorTable(Color start, Color end, int gradientAngle)
		{
			this.Start = start;
			this.End = end;
			this.GradientAngle = gradientAngle;
		}

		/// <summary>
		/// True when neither colour is set, so there is nothing to draw.
		/// </summary>
		public bool IsEmpty
		{
			get { return this.Start.IsEmpty && this.End.IsEmpty; }
		}
	}
}
