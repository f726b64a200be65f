using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of popup menus, their side strip and the file (application) menu.
	/// </summary>
	public class Office2007MenuColorTable
	{
		public LinearGradientColorTable Background = new LinearGradientColorTable();
		public LinearGradientColorTable Border = new LinearGradientColorTable();
		public LinearGradientColorTable Side = new LinearGradientColorTable();
		public LinearGradientColorTable SideBorder = new LinearGradientColorTable();
		public LinearGradientColorTable SideBorderLight = new LinearGradientColorTable();
		public LinearGradientColorTable SideUnused = new LinearGradientColorTable();
		public BackgroundColorBlendCollection FileBackgroundBlend = new BackgroundColorBlendCollection();
		public BackgroundColorBlendCollection FileBottomContainerBackgroundBlend = new BackgroundColorBlendCollection();
		public Color FileContainerBorder = Color.Empty;
		public Color FileContainerBorderLight = Color.Empty;
		public Color FileColumnOneBackground = Color.Empty;
		public Color FileColumnOneBorder = Color.Empty;
		public Color FileColumnTwoBackground = Color.Empty;
	}
}
