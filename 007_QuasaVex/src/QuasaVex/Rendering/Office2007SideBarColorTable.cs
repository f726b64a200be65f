using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of the side bar and its panel items.
	/// </summary>
	public class Office2007SideBarColorTable
	{
		public LinearGradientColorTable Background = new LinearGradientColorTable();
		public Color Border = Color.Empty;
		public Color SideBarPanelItemText = Color.Empty;
		public GradientColorTable SideBarPanelItemDefault = new GradientColorTable();
		public GradientColorTable SideBarPanelItemExpanded = new GradientColorTable();
		public GradientColorTable SideBarPanelItemMouseOver = new GradientColorTable();
		public GradientColorTable SideBarPanelItemPressed = new GradientColorTable();
	}
}
