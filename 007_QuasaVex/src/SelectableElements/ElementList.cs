using System.Collections;
using SelectableElements;

namespace SelectableElements
{
	/// <summary>
	/// The selectable items (links) of a markup body.
	/// </summary>
	internal class ElementList : CollectionBase
	{
		private object m_Owner;

		public ElementList(object owner)
		{
			m_Owner = owner;
		}

		public SelectableItem this[int index]
		{
			get { return (SelectableItem)List[index]; }
		}

		public int Add(SelectableItem item)
		{
			return List.Add(item);
		}
	}
}
