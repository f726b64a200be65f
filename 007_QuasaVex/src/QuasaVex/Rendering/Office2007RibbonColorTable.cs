using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of the ribbon control: the tab strip, the panel and its borders, and the three
	/// start button images (null when there is no image).
	/// </summary>
	public class Office2007RibbonColorTable
	{
		public LinearGradientColorTable TabsBackground = new LinearGradientColorTable();
		public LinearGradientColorTable InnerBorder = new LinearGradientColorTable();
		public LinearGradientColorTable OuterBorder = new LinearGradientColorTable();
		public LinearGradientColorTable PanelTopBackground = new LinearGradientColorTable();
		public LinearGradientColorTable PanelBottomBackground = new LinearGradientColorTable();
		public Color TabDividerBorder = Color.Empty;
		public Color TabDividerBorderLight = Color.Empty;
		public Image StartButtonDefault;
		public Image StartButtonMouseOver;
		public Image StartButtonPressed;
	}
}
