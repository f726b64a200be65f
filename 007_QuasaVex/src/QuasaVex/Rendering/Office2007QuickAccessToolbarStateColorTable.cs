using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of the quick access toolbar in one state.
	/// </summary>
	public class Office2007QuickAccessToolbarStateColorTable
	{
		public LinearGradientColorTable TopBackground = new LinearGradientColorTable();
		public LinearGradientColorTable BottomBackground = new LinearGradientColorTable();
		public LinearGradientColorTable GlassBorder = new LinearGradientColorTable();
		public Color OutterBorderColor = Color.Empty;
		public Color MiddleBorderColor = Color.Empty;
		public Color InnerBorderColor = Color.Empty;
	}
}
