using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of toolbars, popup toolbars and the status bar.
	/// </summary>
	public class Office2007BarColorTable
	{
		public LinearGradientColorTable ToolbarTopBackground = new LinearGradientColorTable();
		public LinearGradientColorTable ToolbarBottomBackground = new LinearGradientColorTable();
		public LinearGradientColorTable PopupToolbarBackground = new LinearGradientColorTable();
		public Color ToolbarBottomBorder = Color.Empty;
		public Color PopupToolbarBorder = Color.Empty;
		public Color StatusBarTopBorder = Color.Empty;
		public Color StatusBarTopBorderLight = Color.Empty;
		public BackgroundColorBlendCollection StatusBarAltBackground = new BackgroundColorBlendCollection();
	}
}
