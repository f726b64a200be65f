using System.Collections;

namespace Elements
{
	/// <summary>
	/// The child elements of a markup element; adding one makes the owner its parent.
	/// </summary>
	internal class ElementCollection : CollectionBase
	{
		private ElementBase m_Owner;

		public ElementCollection(ElementBase owner)
		{
			m_Owner = owner;
		}

		public ElementBase this[int index]
		{
			get { return (ElementBase)List[index]; }
		}

		public int Add(ElementBase element)
		{
			return List.Add(element);
		}

		/// <summary>
		/// Copies the elements into the array, in order.
		/// </summary>
		public void CopyTo(ElementBase[] array)
		{
			List.CopyTo(array, 0);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((ElementBase)value).Parent = m_Owner;
			base.OnInsertComplete(index, value);
		}
	}
}
