using System.ComponentModel;

namespace QuasaVex
{
	/// <summary>
	/// A bar that is never shown itself and holds the context menus of controls: its items
	/// open as popup menus.
	/// </summary>
	[ToolboxItem(true), Designer(typeof(QuasaVex.Design.ContextMenuBarDesigner))]
	public class ContextMenuBar : Bar
	{
		public ContextMenuBar()
		{
			base.Visible = false;
		}
	}
}
