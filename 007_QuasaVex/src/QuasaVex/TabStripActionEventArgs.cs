using System;

namespace QuasaVex
{
	/// <summary>
	/// A user action on a tab (closing it, navigating); setting Cancel stops the action.
	/// </summary>
	public class TabStripActionEventArgs : EventArgs
	{
		public readonly TabItem Tab;
		public bool Cancel = false;

		public TabStripActionEventArgs(TabItem tab)
		{
			Tab = tab;
		}
	}
}
