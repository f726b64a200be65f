namespace QuasaVex.AdvTree
{
	/// <summary>
	/// Node event arguments whose handler can cancel the action.
	/// </summary>
	public class AdvTreeNodeCancelEventArgs : AdvTreeNodeEventArgs
	{
		public bool Cancel = false;

		public AdvTreeNodeCancelEventArgs(eTreeAction action, Node node) : base(action, node)
		{
		}
	}
}
