#region Using directives

using System.ComponentModel; 
using System.ComponentModel.Design;
using System;
using System.IO.Compression;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using Timer = System.Windows.Forms.Timer;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
#endregion

using System.Drawing.Drawing2D;

namespace QuasaVex.AdvTree
{
	#region AdvTree

	/// <summary>
	/// Enhanced TreeView control.
	/// </summary>
	public partial class AdvTree : ScrollableControl, ISupportInitialize, INodeNotify
	{
		#region Events
		/// <summary>
		/// Occurs after node has been deselected.
		/// </summary>
		public event AdvTreeNodeEventHandler AfterNodeDeselect
		{
			// Adding a handler combines it into the backing delegate, which stays null until the
			// first subscription. Adding null leaves the list unchanged.
			add { afterNodeDeselectHandler += value; }
			// Removing takes off only the last matching occurrence. Removing a handler that was
			// never added does nothing, and removing the last one sets the field back to null.
			remove { afterNodeDeselectHandler -= value; }
		}

        /// <summary>
        /// Occurs before node is removed from collection.
        /// </summary>
        public event TreeNodeCollectionEventHandler BeforeNodeRemove
        {
            // If the same handler is added twice, it runs twice on each raise and needs two
            // removals.
            add { beforeNodeRemoveHandler += value; }
            remove { beforeNodeRemoveHandler -= value; }
        }
        /// <summary>
        /// Occurs after the node has finished removal from the collection.
        /// </summary>
        public event TreeNodeCollectionEventHandler AfterNodeRemove
        {
            // A handler matches on removal only if it has the same target object and method, so a
            // new lambda with the same body will not unsubscribe an earlier one.
            add { afterNodeRemoveHandler += value; }
            remove { afterNodeRemoveHandler -= value; }
        }
        /// <summary>
        /// Occurs before the node is inserted in the collection.
        /// </summary>
        public event TreeNodeCollectionEventHandler BeforeNodeInsert
        {
            // Delegates are immutable, so each add or remove stores a new combined instance in the
            // field rather than changing the existing list.
            add { beforeNodeInsertHandler += value; }
            remove { beforeNodeInsertHandler -= value; }
        }
        /// <summary>
        /// Occurs after the node has been inserted in the collection.
        /// </summary>
        public event TreeNodeCollectionEventHandler AfterNodeInsert
        {
            // Subscribers are invoked in the order they were added.
            add { afterNodeInsertHandler += value; }
            remove { afterNodeInsertHandler -= value; }
        }

        /// <summary>
        /// Occurs when users initiate the drag by pressing and moving the mouse. This is not the same as standard DragEnter event.
        /// To start the drag this event must be handled on allow drag as well as some non-default properties must be set:
        /// </summary>
        /// Explanation describing how to drag &amp; drop in the AdvTree is described in article Drag &amp; Drop of the User's Guide under topic Drag &amp; Drop.
        public event EventHandler NodeDragStart
        {
            // This only stores the handler. Whether a drag actually starts depends on this handler
            // and the other settings named in the event remarks.
            add { nodeDragStartHandler += value; }
            remove { nodeDragStartHandler -= value; }
        }
        /// <summary>
        /// Occurs just before the NodeDragStart and informs you that user performed action that might start drag or dragged mouse off the node.
        /// </summary>
        /// Explanation describing how to drag &amp; drop in the AdvTree is described in article Drag &amp; Drop of the User's Guide under topic Drag &amp; Drop.
        public event AdvTreeNodeCancelEventHandler BeforeNodeDragStart
        {
            // This event is cancelable. Handlers run in subscription order and share one args
            // object, so a later handler sees the cancel value set by an earlier one.
            add { beforeNodeDragStartHandler += value; }
            remove { beforeNodeDragStartHandler -= value; }
        }
        /// <summary>
        /// Occurs when node is about to be moved. This cancelable event that allows you to change or cancel
        /// move when event takes place.
        /// </summary>
        public event TreeDragDropEventHandler BeforeNodeDrop
        {
            // Handlers share the drag-drop args of this cancelable event, so a later subscriber
            // can override an earlier handler's change or cancel.
            add { beforeNodeDropHandler += value; }
            remove { beforeNodeDropHandler -= value; }
        }
        /// <summary>
        /// Occurs when node is dragged over a certain node.
        /// </summary>
        /// Explanation describing how to drag &amp; drop in the AdvTree is described in article Drag &amp; Drop of the User's Guide under topic Drag &amp; Drop.
        public event TreeDragFeedbackEventHander NodeDragFeedback
        {
            add { nodeDragFeedbackHandler += value; }
            remove { nodeDragFeedbackHandler -= value; }
        }
        /// <summary>
        /// Occurs after node has been moved.
        /// </summary>
        public event TreeDragDropEventHandler AfterNodeDrop
        {
            add { afterNodeDropHandler += value; }
            remove { afterNodeDropHandler -= value; }
        }

        /// <summary>
        /// Occurs when the mouse button is pressed while the pointer is over a cell that belongs to a node in the AdvTree.
        /// </summary>
        public event TreeNodeMouseEventHandler NodeMouseDown
        {
            // Mouse handlers are stored per event, so subscribing to NodeMouseDown does not also
            // receive NodeMouseUp or NodeClick.
            add { nodeMouseDownHandler += value; }
            remove { nodeMouseDownHandler -= value; }
        }
        /// <summary>
        /// Occurs when the the mouse button is released while the pointer is over a cell that belongs to a node in the AdvTree.
        /// </summary>
        public event TreeNodeMouseEventHandler NodeMouseUp
        {
            add { nodeMouseUpHandler += value; }
            remove { nodeMouseUpHandler -= value; }
        }
        /// <summary>
        /// Occurs when node is moved over a cell that belongs to node.
        /// </summary>
        public event TreeNodeMouseEventHandler NodeMouseMove
        {
            add { nodeMouseMoveHandler += value; }
            remove { nodeMouseMoveHandler -= value; }
        }
        /// <summary>
        /// Occurs when mouse enters cell that belongs to the node. Mouse enter event is performed on individual cells.
        /// First event upon entering node will be fired for the top cell in node bounds and only after that cell-specific event are fired.
        /// </summary>
        /// <remarks>Node bounds consists of the combined NodeBounds and Cells</remarks>
        public event TreeNodeMouseEventHandler NodeMouseEnter
        {
            // Enter is raised per cell, starting with the top cell, so a handler may run more than
            // once while the pointer crosses a single node.
            add { nodeMouseEnterHandler += value; }
            remove { nodeMouseEnterHandler -= value; }
        }
        /// <summary>
        /// Occurs when mouse leaves a node cell.
        /// </summary>
        public event TreeNodeMouseEventHandler NodeMouseLeave
        {
            add { nodeMouseLeaveHandler += value; }
            remove { nodeMouseLeaveHandler -= value; }
        }
        /// <summary>
        /// Occurs when pointer hover over a certain node cell.
        /// </summary>
        public event TreeNodeMouseEventHandler NodeMouseHover
        {
            add { nodeMouseHoverHandler += value; }
            remove { nodeMouseHoverHandler -= value; }
        }
        /// <summary>
        /// Occurs when a node in AdvTree receives a mouse-click.
        /// </summary>
        public event TreeNodeMouseEventHandler NodeClick
        {
            add { nodeClickHandler += value; }
            remove { nodeClickHandler -= value; }
        }
        /// <summary>
        /// Occurs when a node in AdvTree receives a mouse-double-click.
        /// </summary>
        public event TreeNodeMouseEventHandler NodeDoubleClick
        {
            add { nodeDoubleClickHandler += value; }
            remove { nodeDoubleClickHandler -= value; }
        }

        /// <summary>
        /// Occurs when AdvTree is serializing nodes and columns to XmlDocument. You can serialize extra information about your nodes here.
        /// </summary>
        public event SerializeNodeEventHandler SerializeNode
        {
            // The same handler type serves both saving and loading. One method can be added to
            // both events, but it has to be removed from each separately.
            add { serializeNodeHandler += value; }
            remove { serializeNodeHandler -= value; }
        }
        /// <summary>
        /// Occurs when AdvTree is deserializing nodes and columns from XmlDocument. You can deserialize extra information about your nodes here.
        /// </summary>
        public event SerializeNodeEventHandler DeserializeNode
        {
            add { deserializeNodeHandler += value; }
            remove { deserializeNodeHandler -= value; }
        }

        /// <summary>
        /// Occurs when a user click on markup link.
        /// </summary>
        public event MarkupLinkClickEventHandler MarkupLinkClick
        {
            add { markupLinkClickHandler += value; }
            remove { markupLinkClickHandler -= value; }
        }

        /// <summary>
        /// Occurs when editing on cell begins and allows you to provide custom cell editor overriding the default editor logic.
        /// </summary>
        /// <remarks>
        ///  <para>
        ///	 This event is raised for the Cell that use EditorType = Custom
        ///	 allowing you to sumberge AdvTree and provide any type of editor
        ///	 before standard cell inline editors are attempted.
        ///  </para>
        ///  <para>
        ///  To provide your own editor set Editor property of the the CellEditEventArgs and your editor will be inserted in the
        ///  control hosting AdvTree.
        ///  </para>
        ///	</remarks>
        public event CustomCellEditorEventHandler ProvideCustomCellEditor
        {
            // A handler added here is consulted only for cells whose EditorType is Custom, and
            // before the standard inline editors.
            add { provideCustomCellEditorHandler += value; }
            remove { provideCustomCellEditorHandler -= value; }
        }
        #endregion

        #region Data Events
        /// <summary>
        /// Occurs when the DataSource changes.
        /// </summary>
        /// <remarks>
        /// 	<para>
        ///		This event is fired when the DataSource changes. This can
        ///		happen by changing the value of the DataSource or by changing
        ///		the value of one of the properties on the object referenced by the
        ///		DataSource that is specified by the DisplayMember property.
        /// </para>
        /// <para>
        ///		If change is due to change of the data in the DataSource this event is fired
        ///     upon successfully applying the change.
        /// </para>
        /// </remarks>
        [Description("Occurs when the DataSource changes.")]
		public event EventHandler DataSourceChanged
		{
			// Raised both when DataSource is reassigned and when the bound data changes, so a
			// handler should not assume the source object itself was replaced.
			add { dataSourceChangedHandler += value; }
			remove { dataSourceChangedHandler -= value; }
		}
        /// <summary>
        /// Occurs when the DisplayMembers property changes
        /// </summary>
        [Description("Occurs when the DisplayMembers property changes")]
		public event EventHandler DisplayMembersChanged
		{
			// This is kept apart from DataSourceChanged, so a subscriber that needs both kinds of
			// change must attach to each event.
			add { displayMembersChangedHandler += value; }
			remove { displayMembersChangedHandler -= value; }
		}
		#endregion
	}
	#endregion
}
