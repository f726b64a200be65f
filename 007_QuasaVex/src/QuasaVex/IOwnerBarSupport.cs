using System;
using System.Collections;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// An owner of bars: finds where a dragged bar docks and raises the bar events.
	/// </summary>
	public interface IOwnerBarSupport
	{
		DockSiteInfo GetDockInfo(Bar bar, int x, int y);
		void InvokeBarDock(Bar bar, EventArgs e);
		void InvokeBarUndock(Bar bar, EventArgs e);
		void InvokeAutoHideDisplay(Bar bar, AutoHideDisplayEventArgs e);
		void BarContextMenu(Control bar, MouseEventArgs e);
		DockSite LeftDockSite { get; }
		DockSite RightDockSite { get; }
		DockSite TopDockSite { get; }
		DockSite BottomDockSite { get; }
		ArrayList WereVisible { get; }
	}
}
