using System.Collections;
using System.Drawing;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The columns of the tree, or of a node's child nodes.
	/// </summary>
	public class ColumnHeaderCollection : CollectionBase
	{
		private AdvTree m_Tree;
		private Rectangle m_Bounds = Rectangle.Empty;
		internal bool UsesRelativeWidth = false;

		public ColumnHeaderCollection(AdvTree tree)
		{
			m_Tree = tree;
		}

		public ColumnHeader this[int index]
		{
			get { return (ColumnHeader)List[index]; }
		}

		public int Add(ColumnHeader column)
		{
			return List.Add(column);
		}

		/// <summary>
		/// Where the headers are together, from the last layout.
		/// </summary>
		public Rectangle Bounds
		{
			get { return m_Bounds; }
		}

		internal void SetBounds(Rectangle bounds)
		{
			m_Bounds = bounds;
		}

		protected override void OnInsertComplete(int index, object value)
		{
			if (m_Tree != null)
				m_Tree.RecalcLayout();
			base.OnInsertComplete(index, value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			if (m_Tree != null)
				m_Tree.RecalcLayout();
			base.OnRemoveComplete(index, value);
		}
	}
}
