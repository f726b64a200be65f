namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The node inserted into or removed from a collection, and the node that owns the collection
	/// (null for the tree's top-level nodes).
	/// </summary>
	public class TreeNodeCollectionEventArgs : AdvTreeNodeEventArgs
	{
		public Node ParentNode;

		public TreeNodeCollectionEventArgs(eTreeAction action, Node node, Node parentNode) : base(action, node)
		{
			ParentNode = parentNode;
		}
	}
}
