using QuasaVex.WinForms.Drawing;

namespace QuasaVex.AdvTree.Display
{
	/// <summary>Colours of an expand button glyph, collapsed and expanded, at rest and under the mouse.</summary>
	public class TreeExpandColorTable
	{
		public Border CollapseBorder;
		public Fill CollapseFill;
		public Fill CollapseForeground;
		public Border CollapseMouseOverBorder;
		public Fill CollapseMouseOverFill;
		public Fill CollapseMouseOverForeground;
		public Border ExpandBorder;
		public Fill ExpandFill;
		public Fill ExpandForeground;
		public Border ExpandMouseOverBorder;
		public Fill ExpandMouseOverFill;
		public Fill ExpandMouseOverForeground;
	}
}
