using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a form system button (minimize, restore, close) in one state. The gradients
	/// start empty, so a state that sets only the glyph draws no button face.
	/// </summary>
	public class Office2007SystemButtonStateColorTable
	{
		public LinearGradientColorTable Foreground = new LinearGradientColorTable();
		public LinearGradientColorTable TopBackground = new LinearGradientColorTable();
		public LinearGradientColorTable BottomBackground = new LinearGradientColorTable();
		public LinearGradientColorTable TopHighlight = new LinearGradientColorTable();
		public LinearGradientColorTable BottomHighlight = new LinearGradientColorTable();
		public LinearGradientColorTable OuterBorder = new LinearGradientColorTable();
		public LinearGradientColorTable InnerBorder = new LinearGradientColorTable();
		public Color LightShade = Color.Empty;
		public Color DarkShade = Color.Empty;
	}
}
