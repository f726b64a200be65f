using System.Collections;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The cells of a node, one per column.
	/// </summary>
	public class CellCollection : CollectionBase
	{
		private Node m_Owner;

		public CellCollection(Node owner)
		{
			m_Owner = owner;
		}

		public Cell this[int index]
		{
			get { return (Cell)List[index]; }
		}

		public int Add(Cell cell)
		{
			return List.Add(cell);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((Cell)value).m_Parent = m_Owner;
			AdvTree tree = m_Owner.TreeControl;
			if (tree != null)
				tree.RecalcLayout();
			base.OnInsertComplete(index, value);
		}
	}
}
