using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The window of a popup that shows a control instead of items.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class PopupContainer : Control
	{
	}
}
