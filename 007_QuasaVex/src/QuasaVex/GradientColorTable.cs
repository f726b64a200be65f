using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// A background gradient given as blend stops and an angle. The two-colour constructors take
	/// 0xRRGGBB integers and make a blend from the first colour at 0 to the second at 1.
	/// </summary>
	public class GradientColorTable
	{
		private BackgroundColorBlendCollection m_Colors = new BackgroundColorBlendCollection();
		private int m_LinearGradientAngle = 90;

		public GradientColorTable()
		{
		}

		public GradientColorTable(int startRgb, int endRgb) : this(startRgb, endRgb, 90)
		{
		}

		public GradientColorTable(int startRgb, int endRgb, int gradientAngle)
		{
			m_Colors.Add(new BackgroundColorBlend(ColorScheme.GetColor(startRgb), 0f));
			m_Colors.Add(new BackgroundColorBlend(ColorScheme.GetColor(endRgb), 1f));
			m_LinearGradientAngle = gradientAngle;
		}

		/// <summary>Gets the blend stops.</summary>
		public BackgroundColorBlendCollection Colors
		{
			get { return m_Colors; }
		}

		/// <summary>Gets or sets the gradient angle in degrees; 90 runs from top to bottom.</summary>
		public int LinearGradientAngle
		{
			get { return m_LinearGradientAngle; }
			set { m_LinearGradientAngle = value; }
		}

		/// <summary>Gets or sets whether the blend runs along a line or out from the centre.</summary>
		public eGradientType GradientType { get; set; } = eGradientType.Linear;
	}
}
