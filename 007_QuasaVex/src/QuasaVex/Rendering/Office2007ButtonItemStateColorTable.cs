using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a button item in one state. Every gradient starts as an empty table, so a state
	/// that sets only its text still paints nothing else. Background starts null: when it is set,
	/// the button is filled with that single gradient instead of the top and bottom bands.
	/// </summary>
	public class Office2007ButtonItemStateColorTable
	{
		public LinearGradientColorTable OuterBorder = new LinearGradientColorTable();
		public LinearGradientColorTable InnerBorder = new LinearGradientColorTable();
		public LinearGradientColorTable TopBackground = new LinearGradientColorTable();
		public LinearGradientColorTable TopBackgroundHighlight = new LinearGradientColorTable();
		public LinearGradientColorTable BottomBackground = new LinearGradientColorTable();
		public LinearGradientColorTable BottomBackgroundHighlight = new LinearGradientColorTable();
		public LinearGradientColorTable SplitBorder = new LinearGradientColorTable();
		public LinearGradientColorTable SplitBorderLight = new LinearGradientColorTable();
		public LinearGradientColorTable Background = null;
		public Color Text = Color.Empty;
		public Color ExpandBackground = Color.Empty;
		public Color ExpandLight = Color.Empty;
	}
}
