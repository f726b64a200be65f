using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// The colours one tab is painted with, taken from the colour scheme for the tab's state.
	/// </summary>
	public class TabColors
	{
		public Color BackColor = Color.Empty;
		public Color BackColor2 = Color.Empty;
		public int BackColorGradientAngle = 90;
		public Color BorderColor = Color.Empty;
		public Color LightBorderColor = Color.Empty;
		public Color DarkBorderColor = Color.Empty;
		public Color TextColor = Color.Empty;
		public BackgroundColorBlendCollection BackgroundColorBlend = new BackgroundColorBlendCollection();
	}
}
