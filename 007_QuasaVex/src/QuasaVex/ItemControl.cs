using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// A control that hosts items in a GenericItemContainer.
	/// </summary>
	public class ItemControl : Control
	{
		private GenericItemContainer m_ItemContainer;

		public ItemControl()
		{
			m_ItemContainer = new GenericItemContainer();
			m_ItemContainer.ContainerControl = this;
		}

		internal BaseItem GetBaseItemContainer()
		{
			return m_ItemContainer;
		}

		/// <summary>
		/// Tells accessibility clients that the item at the index changed.
		/// </summary>
		internal void NotifyAccessibilityEvent(AccessibleEvents e, int index)
		{
			AccessibilityNotifyClients(e, index);
		}
	}
}
