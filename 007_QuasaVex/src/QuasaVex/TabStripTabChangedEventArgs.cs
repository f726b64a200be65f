using System;

namespace QuasaVex
{
	/// <summary>
	/// The tab selected before and after a change of selection.
	/// </summary>
	public class TabStripTabChangedEventArgs : EventArgs
	{
		public readonly TabItem OldTab;
		public readonly TabItem NewTab;

		public TabStripTabChangedEventArgs(TabItem oldTab, TabItem newTab)
		{
			OldTab = oldTab;
			NewTab = newTab;
		}
	}
}
