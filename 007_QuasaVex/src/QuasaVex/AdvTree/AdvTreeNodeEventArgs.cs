using System;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The node an event is about and the kind of action that caused it.
	/// </summary>
	public class AdvTreeNodeEventArgs : EventArgs
	{
		public eTreeAction Action;
		public Node Node;

		public AdvTreeNodeEventArgs(eTreeAction action, Node node)
		{
			Action = action;
			Node = node;
		}
	}
}
