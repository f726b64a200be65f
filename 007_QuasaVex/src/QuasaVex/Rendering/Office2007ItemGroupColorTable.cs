using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of an item group on the ribbon and of the dividers between its items.
	/// </summary>
	public class Office2007ItemGroupColorTable
	{
		public LinearGradientColorTable TopBackground = new LinearGradientColorTable();
		public LinearGradientColorTable BottomBackground = new LinearGradientColorTable();
		public LinearGradientColorTable InnerBorder = new LinearGradientColorTable();
		public LinearGradientColorTable OuterBorder = new LinearGradientColorTable();
		public Color ItemGroupDividerDark = Color.Empty;
		public Color ItemGroupDividerLight = Color.Empty;
	}
}
