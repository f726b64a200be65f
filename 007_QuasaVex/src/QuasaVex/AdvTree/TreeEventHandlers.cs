namespace QuasaVex.AdvTree
{
	/// <summary>Handles a node event such as AfterNodeSelect.</summary>
	public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
	/// <summary>Handles a node event that can be cancelled.</summary>
	public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);
	/// <summary>Handles the insert and remove events of a node collection.</summary>
	public delegate void TreeNodeCollectionEventHandler(object sender, TreeNodeCollectionEventArgs e);
	/// <summary>Handles the drop events of a dragged node.</summary>
	public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);
	/// <summary>Handles the feedback while a node is dragged over another.</summary>
	public delegate void TreeDragFeedbackEventHander(object sender, TreeDragFeedbackEventArgs e);
	/// <summary>Handles a mouse event on a node.</summary>
	public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
	/// <summary>Handles the serializing and deserializing of a node.</summary>
	public delegate void SerializeNodeEventHandler(object sender, SerializeNodeEventArgs e);
	/// <summary>Handles a click on a markup link.</summary>
	public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);
	/// <summary>Handles the request for a custom cell editor.</summary>
	public delegate void CustomCellEditorEventHandler(object sender, CustomCellEditorEventArgs e);
	/// <summary>Handles the conversion of a bound value.</summary>
	public delegate void TreeConvertEventHandler(object sender, TreeConvertEventArgs e);
	/// <summary>Handles the creation of a node for a data item.</summary>
	public delegate void DataNodeEventHandler(object sender, DataNodeEventArgs e);
	/// <summary>Handles the creation of a column for a data member.</summary>
	public delegate void DataColumnEventHandler(object sender, DataColumnEventArgs e);
}
