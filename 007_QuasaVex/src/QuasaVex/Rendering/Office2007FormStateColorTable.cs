using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a form frame and caption in one state (active or inactive).
	/// </summary>
	public class Office2007FormStateColorTable
	{
		public Color[] BorderColors = new Color[0];
		public Color[] CaptionBottomBorder = new Color[0];
		public LinearGradientColorTable CaptionTopBackground = new LinearGradientColorTable();
		public LinearGradientColorTable CaptionBottomBackground = new LinearGradientColorTable();
		public Color CaptionText = Color.Empty;
		public Color CaptionTextExtra = Color.Empty;
	}
}
