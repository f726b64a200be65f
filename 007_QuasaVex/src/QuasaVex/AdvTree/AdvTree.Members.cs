using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuasaVex.AdvTree.Display;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The tree's state, its node model, layout, painting and mouse selection.
	/// </summary>
	public partial class AdvTree
	{
		#region Event fields
		private AdvTreeNodeEventHandler afterNodeDeselectHandler;
		private TreeNodeCollectionEventHandler beforeNodeRemoveHandler;
		private TreeNodeCollectionEventHandler afterNodeRemoveHandler;
		private TreeNodeCollectionEventHandler beforeNodeInsertHandler;
		private TreeNodeCollectionEventHandler afterNodeInsertHandler;
		private EventHandler nodeDragStartHandler;
		private AdvTreeNodeCancelEventHandler beforeNodeDragStartHandler;
		private TreeDragDropEventHandler beforeNodeDropHandler;
		private TreeDragFeedbackEventHander nodeDragFeedbackHandler;
		private TreeDragDropEventHandler afterNodeDropHandler;
		private TreeNodeMouseEventHandler nodeMouseDownHandler;
		private TreeNodeMouseEventHandler nodeMouseUpHandler;
		private TreeNodeMouseEventHandler nodeMouseMoveHandler;
		private TreeNodeMouseEventHandler nodeMouseEnterHandler;
		private TreeNodeMouseEventHandler nodeMouseLeaveHandler;
		private TreeNodeMouseEventHandler nodeMouseHoverHandler;
		private TreeNodeMouseEventHandler nodeClickHandler;
		private TreeNodeMouseEventHandler nodeDoubleClickHandler;
		private SerializeNodeEventHandler serializeNodeHandler;
		private SerializeNodeEventHandler deserializeNodeHandler;
		private MarkupLinkClickEventHandler markupLinkClickHandler;
		private CustomCellEditorEventHandler provideCustomCellEditorHandler;
		private EventHandler dataSourceChangedHandler;
		private EventHandler displayMembersChangedHandler;

		/// <summary>
		/// Occurs after a node has been selected.
		/// </summary>
		public event AdvTreeNodeEventHandler AfterNodeSelect;
		#endregion

		#region Fields
		private IContainer components = null;
		private Timer m_HelpTextTimer = null;
		private ElementStyle m_BackgroundStyle = null;
		private ColumnHeaderCollection m_Columns = null;
		private QuasaVex.AdvTree.Layout.TreeLayout m_TreeLayout = null;
		private int m_NodeSpacing = 0;
		private NodeDisplay m_NodeDisplay = null;
		private HeadersCollection m_HeadersCollection = null;
		private NodeCollection m_Nodes = new NodeCollection();
		private ElementStyleCollection m_Styles = new ElementStyleCollection();
		private ColorScheme m_ColorScheme = null;
		private Size m_CellSize = Size.Empty;
		private bool _HideSelection = false;
		private SelectedNodesCollection _SelectedNodes = new SelectedNodesCollection();
		private bool _MultiSelect = false;
		private ArrayList _CachedNodeList = new ArrayList();
		private ContextMenuBar _ContextMenuBar = null;
		private float _Zoom = 1f;
		private TreeRenderer m_Renderer = null;
		private eNodeRenderMode _RenderMode = eNodeRenderMode.Default;
		private Node m_SelectedNode = null;
		private Node m_MouseDownNode = null;
		private int m_UpdateSuspended = 0;
		private bool m_LayoutPending = true;
		private bool m_SuspendPaint = false;
		private ElementStyle m_NodeStyle = null;
		private ElementStyle m_CellStyleDefault = null;
		private eSelectionStyle m_SelectionBoxStyle = eSelectionStyle.HighlightCells;
		private eExpandButtonType m_ExpandButtonType = eExpandButtonType.Rectangle;
		private int m_ExpandWidth = 14;
		private int m_Indent = 16;
		private string m_PathSeparator = "\\";
		private string m_LicenseKey = "";
		private ImageList m_ImageList = null;
		#endregion

		#region Properties
		/// <summary>
		/// The top-level nodes.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NodeCollection Nodes
		{
			get { return m_Nodes; }
		}

		/// <summary>
		/// The columns; with none, the cells of a node follow each other.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ColumnHeaderCollection Columns
		{
			get { return m_Columns; }
		}

		/// <summary>
		/// Styles the columns name by their style names.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ElementStyleCollection Styles
		{
			get { return m_Styles; }
		}

		/// <summary>
		/// The selected node, or null. Setting it raises AfterNodeDeselect for the node that was
		/// selected and then AfterNodeSelect.
		/// </summary>
		[Browsable(false), DefaultValue(null)]
		public Node SelectedNode
		{
			get { return m_SelectedNode; }
			set { SelectNode(value, eTreeAction.Code); }
		}

		/// <summary>
		/// The style of the nodes' text, unless a cell has its own.
		/// </summary>
		[DefaultValue(null)]
		public ElementStyle NodeStyle
		{
			get { return m_NodeStyle; }
			set { m_NodeStyle = value; RecalcLayout(); }
		}

		/// <summary>
		/// The style of the cells, unless a cell has its own; wins over NodeStyle.
		/// </summary>
		[DefaultValue(null)]
		public ElementStyle CellStyleDefault
		{
			get { return m_CellStyleDefault; }
			set { m_CellStyleDefault = value; RecalcLayout(); }
		}

		[DefaultValue(eSelectionStyle.HighlightCells)]
		public eSelectionStyle SelectionBoxStyle
		{
			get { return m_SelectionBoxStyle; }
			set { m_SelectionBoxStyle = value; Invalidate(); }
		}

		[DefaultValue(eExpandButtonType.Rectangle)]
		public eExpandButtonType ExpandButtonType
		{
			get { return m_ExpandButtonType; }
			set { m_ExpandButtonType = value; Invalidate(); }
		}

		/// <summary>
		/// Width of the room for the expand button before a node's cells.
		/// </summary>
		[DefaultValue(14)]
		public int ExpandWidth
		{
			get { return m_ExpandWidth; }
			set { m_ExpandWidth = value; RecalcLayout(); }
		}

		/// <summary>
		/// How far each level of child nodes is moved to the right.
		/// </summary>
		[DefaultValue(16)]
		public int Indent
		{
			get { return m_Indent; }
			set { m_Indent = value; RecalcLayout(); }
		}

		/// <summary>
		/// Joins the node texts of Node.FullPath.
		/// </summary>
		[DefaultValue("\\")]
		public string PathSeparator
		{
			get { return m_PathSeparator; }
			set { m_PathSeparator = value; }
		}

		/// <summary>
		/// While set, the tree does not paint.
		/// </summary>
		[Browsable(false), DefaultValue(false)]
		public bool SuspendPaint
		{
			get { return m_SuspendPaint; }
			set { m_SuspendPaint = value; if (!value) Invalidate(); }
		}

		[Browsable(false), DefaultValue("")]
		public string LicenseKey
		{
			get { return m_LicenseKey; }
			set { m_LicenseKey = value; }
		}

		/// <summary>
		/// Holds the images the cells name by index.
		/// </summary>
		[DefaultValue(null)]
		public ImageList ImageList
		{
			get { return m_ImageList; }
			set { m_ImageList = value; RecalcLayout(); }
		}

		internal ColorScheme GetColorScheme()
		{
			return m_ColorScheme;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Stops layout and painting until the matching EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			m_UpdateSuspended++;
		}

		public void EndUpdate()
		{
			if (m_UpdateSuspended > 0)
				m_UpdateSuspended--;
			if (m_UpdateSuspended == 0)
				RecalcLayout();
		}

		void ISupportInitialize.BeginInit()
		{
			BeginUpdate();
		}

		void ISupportInitialize.EndInit()
		{
			EndUpdate();
		}

		void INodeNotify.ExpandedChanged(Node node)
		{
			RecalcLayout();
		}

		/// <summary>
		/// The displayed node whose row holds the client y coordinate, or null.
		/// </summary>
		public Node GetNodeAt(int y)
		{
			Point p = ToContent(new Point(0, y));
			foreach (Node node in _CachedNodeList)
			{
				if (p.Y >= node.Bounds.Y && p.Y < node.Bounds.Bottom)
					return node;
			}
			return null;
		}

		/// <summary>
		/// The displayed node whose cells or expand button hold the client point, or null.
		/// </summary>
		public Node GetNodeAt(int x, int y)
		{
			Point p = ToContent(new Point(x, y));
			foreach (Node node in _CachedNodeList)
			{
				if (node.Bounds.Contains(p) || node.ExpandPartBounds.Contains(p))
					return node;
			}
			return null;
		}

		/// <summary>
		/// Turns a client point into tree content coordinates (scrolled and zoomed).
		/// </summary>
		internal Point ToContent(Point p)
		{
			return new Point((int)((p.X - AutoScrollPosition.X) / _Zoom), (int)((p.Y - AutoScrollPosition.Y) / _Zoom));
		}

		/// <summary>
		/// Lays the displayed nodes out again and repaints, unless updates are suspended.
		/// </summary>
		public void RecalcLayout()
		{
			m_LayoutPending = true;
			if (m_UpdateSuspended > 0 || m_TreeLayout == null)
				return;
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				m_TreeLayout.PerformLayout(g);
			}
			m_LayoutPending = false;
			AutoScrollMinSize = TreeSize;
			Invalidate();
		}

		private Size GetDefaultCellSize()
		{
			return new Size(16, Font.Height);
		}

		private void BackgrounStyleChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void UpdateNodeState(Node node)
		{
			Rectangle r = node.Bounds;
			r = new Rectangle((int)(r.X * _Zoom) + AutoScrollPosition.X, (int)(r.Y * _Zoom) + AutoScrollPosition.Y, (int)Math.Ceiling(r.Width * _Zoom), (int)Math.Ceiling(r.Height * _Zoom));
			Invalidate(m_SelectionBoxStyle == eSelectionStyle.FullRowSelect ? new Rectangle(0, r.Y, ClientSize.Width, r.Height) : r);
		}

		private void SelectNode(Node node, eTreeAction action)
		{
			if (node == m_SelectedNode)
				return;
			Node old = m_SelectedNode;
			m_SelectedNode = node;
			if (old != null)
			{
				UpdateNodeState(old);
				if (afterNodeDeselectHandler != null)
					afterNodeDeselectHandler(this, new AdvTreeNodeEventArgs(action, old));
			}
			if (node != null)
				UpdateNodeState(node);
			if (AfterNodeSelect != null)
				AfterNodeSelect(this, new AdvTreeNodeEventArgs(action, node));
		}

		internal void InvokeNodeInsert(bool before, Node node, Node parentNode)
		{
			TreeNodeCollectionEventHandler handler = before ? beforeNodeInsertHandler : afterNodeInsertHandler;
			if (handler != null)
				handler(this, new TreeNodeCollectionEventArgs(eTreeAction.Code, node, parentNode));
		}

		internal void InvokeNodeRemove(bool before, Node node, Node parentNode)
		{
			TreeNodeCollectionEventHandler handler = before ? beforeNodeRemoveHandler : afterNodeRemoveHandler;
			if (handler != null)
				handler(this, new TreeNodeCollectionEventArgs(eTreeAction.Code, node, parentNode));
		}

		/// <summary>
		/// Clears the selection when the selected node has left the tree.
		/// </summary>
		internal void OnNodeRemoved()
		{
			if (m_SelectedNode != null && m_SelectedNode.TreeControl != this)
				SelectNode(null, eTreeAction.Code);
		}
		#endregion

		#region Overrides
		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_SuspendPaint || m_UpdateSuspended > 0)
				return;
			if (m_LayoutPending)
				RecalcLayout();
			m_NodeDisplay.Paint(e.Graphics, e.ClipRectangle);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (m_TreeLayout != null)
				m_TreeLayout.ClientArea = ClientRectangle;
			RecalcLayout();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			RecalcLayout();
		}

		/// <summary>
		/// A press on a node's expand button expands or collapses it; a press elsewhere on the
		/// node selects it.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Node node = GetNodeAt(e.X, e.Y);
			m_MouseDownNode = node;
			if (node == null)
				return;
			if (node.ExpandPartBounds.Contains(ToContent(e.Location)))
				node.Toggle();
			else if (e.Button == MouseButtons.Left)
				SelectNode(node, eTreeAction.Mouse);
			if (nodeMouseDownHandler != null)
				nodeMouseDownHandler(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.X, e.Y));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Node node = GetNodeAt(e.X, e.Y);
			if (node != null && node == m_MouseDownNode && nodeClickHandler != null)
				nodeClickHandler(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.X, e.Y));
			m_MouseDownNode = null;
		}
		#endregion
	}
}
