using System;

namespace QuasaVex
{
	/// <summary>
	/// Handles CustomizeContextMenu.
	/// </summary>
	public delegate void CustomizeContextMenuEventHandler(object sender, CustomizeContextMenuEventArgs e);

	/// <summary>
	/// Data of CustomizeContextMenu: the menu about to be shown, which handlers may change or cancel.
	/// </summary>
	public class CustomizeContextMenuEventArgs : EventArgs
	{
		public readonly ButtonItem ContextMenu;
		public bool Cancel;

		public CustomizeContextMenuEventArgs(ButtonItem contextMenu)
		{
			ContextMenu = contextMenu;
		}
	}
}
