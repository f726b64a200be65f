using System.Windows.Forms;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// A mouse event on a node.
	/// </summary>
	public class TreeNodeMouseEventArgs : MouseEventArgs
	{
		public Node Node;

		public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int x, int y) : base(button, clicks, x, y, 0)
		{
			Node = node;
		}
	}
}
