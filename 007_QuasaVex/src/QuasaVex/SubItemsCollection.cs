using System.Collections;

namespace QuasaVex
{
	/// <summary>
	/// The sub-items of an item. Adding an item makes the owner its parent; removing it clears
	/// the parent.
	/// </summary>
	public partial class SubItemsCollection : CollectionBase
	{
		private BaseItem m_Owner;

		public SubItemsCollection(BaseItem owner)
		{
			m_Owner = owner;
		}

		public int Add(BaseItem item)
		{
			return List.Add(item);
		}

		public void AddRange(BaseItem[] items)
		{
			foreach (BaseItem item in items)
				Add(item);
		}

		public void Insert(int index, BaseItem item)
		{
			List.Insert(index, item);
		}

		public void Remove(BaseItem item)
		{
			List.Remove(item);
		}

		public int IndexOf(BaseItem item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(BaseItem item)
		{
			return List.Contains(item);
		}

		public BaseItem this[int index]
		{
			get { return (BaseItem)List[index]; }
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((BaseItem)value).SetParent(m_Owner);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((BaseItem)value).SetParent(null);
		}

		protected override void OnClear()
		{
			foreach (BaseItem item in List)
				item.SetParent(null);
		}
	}
}
