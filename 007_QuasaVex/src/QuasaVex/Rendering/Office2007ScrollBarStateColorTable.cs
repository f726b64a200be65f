namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a scroll bar in one state. The gradients start empty and the thumb and track
	/// blends exist from the start, so a builder can clear and fill them directly.
	/// </summary>
	public class Office2007ScrollBarStateColorTable
	{
		public LinearGradientColorTable Background = new LinearGradientColorTable();
		public LinearGradientColorTable Border = new LinearGradientColorTable();
		public BackgroundColorBlendCollection ThumbBackground = new BackgroundColorBlendCollection();
		public LinearGradientColorTable ThumbInnerBorder = new LinearGradientColorTable();
		public LinearGradientColorTable ThumbOuterBorder = new LinearGradientColorTable();
		public LinearGradientColorTable ThumbSignBackground = new LinearGradientColorTable();
		public BackgroundColorBlendCollection TrackBackground = new BackgroundColorBlendCollection();
		public LinearGradientColorTable TrackInnerBorder = new LinearGradientColorTable();
		public LinearGradientColorTable TrackOuterBorder = new LinearGradientColorTable();
		public LinearGradientColorTable TrackSignBackground = new LinearGradientColorTable();
	}
}
