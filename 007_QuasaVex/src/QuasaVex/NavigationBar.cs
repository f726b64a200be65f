using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The stack of large buttons of a navigation pane.
	/// </summary>
	public class NavigationBar : Control
	{
		public IShapeDescriptor GetButtonShape()
		{
			return new RoundRectangleShapeDescriptor(0);
		}
	}
}
