using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a ribbon bar in one state: a top band TopBackgroundHeight pixels high, the bottom
	/// band below it, the borders and the title.
	/// </summary>
	public class Office2007RibbonBarStateColorTable
	{
		public int TopBackgroundHeight;
		public LinearGradientColorTable OuterBorder;
		public LinearGradientColorTable InnerBorder;
		public LinearGradientColorTable TopBackground;
		public LinearGradientColorTable BottomBackground;
		public LinearGradientColorTable TitleBackground;
		public Color TitleText = Color.Empty;
	}
}
