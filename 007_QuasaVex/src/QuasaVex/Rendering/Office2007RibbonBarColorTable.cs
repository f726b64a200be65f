namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a ribbon bar in its default, mouse-over and expanded states.
	/// </summary>
	public class Office2007RibbonBarColorTable
	{
		public Office2007RibbonBarStateColorTable Default = new Office2007RibbonBarStateColorTable();
		public Office2007RibbonBarStateColorTable MouseOver = new Office2007RibbonBarStateColorTable();
		public Office2007RibbonBarStateColorTable Expanded = new Office2007RibbonBarStateColorTable();
	}
}
