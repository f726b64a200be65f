using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a contextual ribbon tab group header; Name is the eRibbonTabGroupColor name or a
	/// custom colour name.
	/// </summary>
	public class Office2007RibbonTabGroupColorTable
	{
		public string Name = "";
		public LinearGradientColorTable Background;
		public LinearGradientColorTable BackgroundHighlight;
		public LinearGradientColorTable Border;
		public Color Text = Color.Empty;
	}
}
