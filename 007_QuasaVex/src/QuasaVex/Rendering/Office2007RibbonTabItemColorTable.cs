namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a ribbon tab in each state. All four states exist from the start, so a builder
	/// can set a state's colours without creating it first.
	/// </summary>
	public class Office2007RibbonTabItemColorTable
	{
		public string Name = "";
		/// <summary>Corner size of the tab shape in pixels.</summary>
		public int CornerSize = 2;
		public Office2007RibbonTabItemStateColorTable Default = new Office2007RibbonTabItemStateColorTable();
		public Office2007RibbonTabItemStateColorTable Selected = new Office2007RibbonTabItemStateColorTable();
		public Office2007RibbonTabItemStateColorTable SelectedMouseOver = new Office2007RibbonTabItemStateColorTable();
		public Office2007RibbonTabItemStateColorTable MouseOver = new Office2007RibbonTabItemStateColorTable();
	}
}
