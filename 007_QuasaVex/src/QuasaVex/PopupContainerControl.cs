using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The control a popup container shows.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class PopupContainerControl : UserControl
	{
	}
}
