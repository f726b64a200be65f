using System;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The dragged node and the node it would be dropped on; clear AllowDrop to refuse the drop.
	/// </summary>
	public class TreeDragFeedbackEventArgs : EventArgs
	{
		public Node DragNode;
		public Node ParentNode;
		public bool AllowDrop = true;

		public TreeDragFeedbackEventArgs(Node dragNode, Node parentNode)
		{
			DragNode = dragNode;
			ParentNode = parentNode;
		}
	}
}
