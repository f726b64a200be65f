using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a progress bar: its background, the chunk with its overlay and shadow, and the
	/// borders.
	/// </summary>
	public class Office2007ProgressBarColorTable
	{
		public GradientColorTable BackgroundColors = new GradientColorTable();
		public GradientColorTable Chunk = new GradientColorTable();
		public GradientColorTable ChunkOverlay = new GradientColorTable();
		public GradientColorTable ChunkShadow = new GradientColorTable();
		public Color OuterBorder = Color.Empty;
		public Color InnerBorder = Color.Empty;
	}
}
