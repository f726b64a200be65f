using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Border colours of a colour swatch item, at rest and under the mouse.
	/// </summary>
	public class Office2007ColorItemColorTable
	{
		public Color Border = Color.Empty;
		public Color MouseOverOuterBorder = Color.Empty;
		public Color MouseOverInnerBorder = Color.Empty;
	}
}
