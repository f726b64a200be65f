using System.Collections;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The nodes of the tree's top level (owner set) or the child nodes of a node. Inserting and
	/// removing raise the tree's Before/AfterNodeInsert and Before/AfterNodeRemove events.
	/// </summary>
	public class NodeCollection : CollectionBase
	{
		internal AdvTree m_Owner = null;
		internal Node m_ParentNode = null;

		public Node this[int index]
		{
			get { return (Node)List[index]; }
		}

		public int Add(Node node)
		{
			return List.Add(node);
		}

		public void AddRange(Node[] nodes)
		{
			foreach (Node node in nodes)
				Add(node);
		}

		public void Insert(int index, Node node)
		{
			List.Insert(index, node);
		}

		public void Remove(Node node)
		{
			List.Remove(node);
		}

		public int IndexOf(Node node)
		{
			return List.IndexOf(node);
		}

		public bool Contains(Node node)
		{
			return List.Contains(node);
		}

		internal AdvTree GetTree()
		{
			if (m_Owner != null)
				return m_Owner;
			return m_ParentNode == null ? null : m_ParentNode.TreeControl;
		}

		protected override void OnInsert(int index, object value)
		{
			AdvTree tree = GetTree();
			if (tree != null)
				tree.InvokeNodeInsert(true, (Node)value, m_ParentNode);
			base.OnInsert(index, value);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			Node node = (Node)value;
			node.m_Parent = m_ParentNode;
			node.m_ParentCollection = this;
			AdvTree tree = GetTree();
			if (tree != null)
			{
				tree.InvokeNodeInsert(false, node, m_ParentNode);
				tree.RecalcLayout();
			}
			base.OnInsertComplete(index, value);
		}

		protected override void OnRemove(int index, object value)
		{
			AdvTree tree = GetTree();
			if (tree != null)
				tree.InvokeNodeRemove(true, (Node)value, m_ParentNode);
			base.OnRemove(index, value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Node node = (Node)value;
			AdvTree tree = GetTree();
			node.m_Parent = null;
			node.m_ParentCollection = null;
			if (tree != null)
			{
				tree.OnNodeRemoved();
				tree.InvokeNodeRemove(false, node, m_ParentNode);
				tree.RecalcLayout();
			}
			base.OnRemoveComplete(index, value);
		}

		protected override void OnClear()
		{
			foreach (Node node in List)
			{
				node.m_Parent = null;
				node.m_ParentCollection = null;
			}
			base.OnClear();
		}

		protected override void OnClearComplete()
		{
			AdvTree tree = GetTree();
			if (tree != null)
			{
				tree.OnNodeRemoved();
				tree.RecalcLayout();
			}
			base.OnClearComplete();
		}
	}
}
