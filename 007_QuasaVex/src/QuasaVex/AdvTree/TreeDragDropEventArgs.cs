namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The dragged node with the parent it leaves and the parent it is dropped on (null for the
	/// top level).
	/// </summary>
	public class TreeDragDropEventArgs : AdvTreeNodeCancelEventArgs
	{
		public Node OldParentNode;
		public Node NewParentNode;

		public TreeDragDropEventArgs(eTreeAction action, Node node, Node oldParentNode, Node newParentNode) : base(action, node)
		{
			OldParentNode = oldParentNode;
			NewParentNode = newParentNode;
		}
	}
}
