using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of the ribbon bar dialog launcher button in one state. The gradients start empty,
	/// so a state that sets only the glyph colours draws no button face.
	/// </summary>
	public class Office2007DialogLauncherStateColorTable
	{
		public Color DialogLauncher = Color.Empty;
		public Color DialogLauncherShade = Color.Empty;
		public LinearGradientColorTable TopBackground = new LinearGradientColorTable();
		public LinearGradientColorTable BottomBackground = new LinearGradientColorTable();
		public LinearGradientColorTable InnerBorder = new LinearGradientColorTable();
		public LinearGradientColorTable OuterBorder = new LinearGradientColorTable();
	}
}
