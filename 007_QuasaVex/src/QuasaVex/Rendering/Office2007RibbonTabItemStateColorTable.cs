using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a ribbon tab in one state. The gradients start as empty tables, so a state
	/// that sets only its text draws nothing else.
	/// </summary>
	public class Office2007RibbonTabItemStateColorTable
	{
		public LinearGradientColorTable Background = new LinearGradientColorTable();
		public LinearGradientColorTable BackgroundHighlight = new LinearGradientColorTable();
		public LinearGradientColorTable InnerBorder = new LinearGradientColorTable();
		public LinearGradientColorTable OuterBorder = new LinearGradientColorTable();
		public Color Text = Color.Empty;
	}
}
