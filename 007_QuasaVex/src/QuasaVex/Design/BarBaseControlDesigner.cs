using System.Windows.Forms.Design;

namespace QuasaVex.Design
{
	/// <summary>
	/// Designer of controls that hold items; an item dragged in from outside is dropped on the control.
	/// </summary>
	public class BarBaseControlDesigner : ControlDesigner
	{
		private BaseItem m_DragItem;

		/// <summary>
		/// Starts dragging an item that comes from outside the control.
		/// </summary>
		public void StartExternalDrag(BaseItem item)
		{
			m_DragItem = item;
		}
	}
}
