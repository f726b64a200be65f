using System.Collections;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The selected nodes of a tree; holding a node here does not change its parent.
	/// </summary>
	public class SelectedNodesCollection : CollectionBase
	{
		internal AdvTree TreeControl = null;

		public Node this[int index]
		{
			get { return (Node)List[index]; }
		}

		public int Add(Node node)
		{
			return List.Add(node);
		}

		public void Remove(Node node)
		{
			List.Remove(node);
		}
	}
}
