using System.Collections;

namespace QuasaVex
{
	/// <summary>
	/// The context menus of a DotNetBarManager: popup items it can show anywhere on the form.
	/// </summary>
	public class ContextMenusCollection : CollectionBase
	{
		private DotNetBarManager m_Owner;

		public ContextMenusCollection(DotNetBarManager owner)
		{
			m_Owner = owner;
		}

		public BaseItem this[int index]
		{
			get { return (BaseItem)List[index]; }
		}

		public int Add(BaseItem item)
		{
			return List.Add(item);
		}

		public void Remove(BaseItem item)
		{
			List.Remove(item);
		}
	}
}
