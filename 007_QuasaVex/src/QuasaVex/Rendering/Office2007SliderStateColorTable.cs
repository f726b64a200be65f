using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a slider in one state: label, thumb (part) and track line.
	/// </summary>
	public class Office2007SliderStateColorTable
	{
		public Color LabelColor = Color.Empty;
		public Color PartBorderColor = Color.Empty;
		public Color PartBorderLightColor = Color.Empty;
		public Color PartForeColor = Color.Empty;
		public Color PartForeLightColor = Color.Empty;
		public Color TrackLineColor = Color.Empty;
		public Color TrackLineLightColor = Color.Empty;
		public GradientColorTable PartBackground = new GradientColorTable();
	}
}
