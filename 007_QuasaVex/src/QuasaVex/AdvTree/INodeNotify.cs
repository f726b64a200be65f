namespace QuasaVex.AdvTree
{
	/// <summary>
	/// Told by nodes when a change of theirs needs a new layout of the tree.
	/// </summary>
	internal interface INodeNotify
	{
		void ExpandedChanged(Node node);
	}
}
