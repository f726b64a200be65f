using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// Where a dragged bar would dock: the site, its line and offset there, the position among the
	/// site's bars (-10 = after the last) and, for tab docking, the bar it joins.
	/// </summary>
	public struct DockSiteInfo
	{
		public DockSite objDockSite;
		public int DockLine;
		public int DockOffset;
		public DockStyle DockSide;
		public int DockedWidth;
		public int DockedHeight;
		public int InsertPosition;
		public Bar MouseOverBar;
		public eDockSide MouseOverDockSide;
		public bool NewLine;
		public Bar TabDockContainer;
		public bool FullSizeDock;
		public bool PartialSizeDock;
		public int DockSiteZOrderIndex;
		public bool UseOutline;
	}
}
