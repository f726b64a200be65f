using System.Collections;

namespace QuasaVex
{
	/// <summary>
	/// The tabs of a TabStrip, in display order. Adding, removing and clearing tell the strip,
	/// which lays out again and raises its events.
	/// </summary>
	public class TabsCollection : CollectionBase
	{
		private TabStrip m_Owner;

		public TabsCollection(TabStrip owner)
		{
			m_Owner = owner;
		}

		public TabItem this[int index]
		{
			get { return (TabItem)List[index]; }
		}

		public int Add(TabItem tab)
		{
			return List.Add(tab);
		}

		public void Insert(int index, TabItem tab)
		{
			List.Insert(index, tab);
		}

		public void Remove(TabItem tab)
		{
			List.Remove(tab);
		}

		public int IndexOf(TabItem tab)
		{
			return List.IndexOf(tab);
		}

		public bool Contains(TabItem tab)
		{
			return List.Contains(tab);
		}

		public void CopyTo(TabItem[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Moves a tab to another position without the remove and add notifications.
		/// </summary>
		internal void Move(TabItem tab, int newIndex)
		{
			InnerList.Remove(tab);
			InnerList.Insert(newIndex, tab);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			TabItem tab = (TabItem)value;
			tab.m_Parent = m_Owner;
			m_Owner.OnTabAdded(tab);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			TabItem tab = (TabItem)value;
			tab.m_Parent = null;
			m_Owner.OnTabRemoved(tab, index);
		}

		protected override void OnClear()
		{
			foreach (TabItem tab in InnerList)
				tab.m_Parent = null;
		}

		protected override void OnClearComplete()
		{
			m_Owner.OnTabsCleared();
		}
	}
}
