using System;

namespace QuasaVex
{
	/// <summary>
	/// Data of DockTabChange: the dock tab left and the one selected.
	/// </summary>
	public class DockTabChangeEventArgs : EventArgs
	{
		public readonly BaseItem OldTab;
		public readonly BaseItem NewTab;
		public bool Cancel;

		public DockTabChangeEventArgs(BaseItem oldTab, BaseItem newTab)
		{
			OldTab = oldTab;
			NewTab = newTab;
		}
	}
}
