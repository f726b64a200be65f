using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a crumb bar item in one state. Background is null when the item draws no
	/// background.
	/// </summary>
	public class CrumbBarItemViewStateColorTable
	{
		public Color Foreground = Color.Empty;
		public Color Border = Color.Empty;
		public Color BorderLight = Color.Empty;
		public BackgroundColorBlendCollection Background;
	}
}
