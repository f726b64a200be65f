using System;

namespace QuasaVex
{
	/// <summary>
	/// Handles DockTabClosing.
	/// </summary>
	public delegate void DockTabClosingEventHandler(object sender, DockTabClosingEventArgs e);

	/// <summary>
	/// Data of DockTabClosing: the dock tab about to close; Cancel keeps it open.
	/// </summary>
	public class DockTabClosingEventArgs : EventArgs
	{
		public readonly DockContainerItem DockContainerItem;
		public bool Cancel;

		public DockTabClosingEventArgs(DockContainerItem item)
		{
			DockContainerItem = item;
		}
	}
}
