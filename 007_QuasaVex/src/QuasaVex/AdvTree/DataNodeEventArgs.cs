using System;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// A node created for a data item.
	/// </summary>
	public class DataNodeEventArgs : EventArgs
	{
		public Node Node;
		public object DataItem;

		public DataNodeEventArgs(Node node, object dataItem)
		{
			Node = node;
			DataItem = dataItem;
		}
	}
}
