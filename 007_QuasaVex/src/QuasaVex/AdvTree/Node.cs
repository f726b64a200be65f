using System.Drawing;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// A node of the tree: its cells (the first holds the node's text and image) and its child
	/// nodes.
	/// </summary>
	public class Node
	{
		private CellCollection m_Cells;
		private NodeCollection m_Nodes;
		private ColumnHeaderCollection m_NodesColumns;
		private bool m_Expanded = false;
		internal Node m_Parent = null;
		internal NodeCollection m_ParentCollection = null;
		internal Rectangle m_Bounds = Rectangle.Empty;
		internal Rectangle m_ExpandPartBounds = Rectangle.Empty;

		public string Name = "";
		public object Tag = null;
		public bool Visible = true;
		public bool Enabled = true;

		public Node()
		{
			m_Cells = new CellCollection(this);
			m_Cells.Add(new Cell());
			m_Nodes = new NodeCollection();
			m_Nodes.m_ParentNode = this;
		}

		public Node(string text) : this()
		{
			Text = text;
		}

		public string Text
		{
			get { return m_Cells[0].Text; }
			set { m_Cells[0].Text = value; }
		}

		public Image Image
		{
			get { return m_Cells[0].Images.Image; }
			set { m_Cells[0].Images.Image = value; }
		}

		public CellCollection Cells
		{
			get { return m_Cells; }
		}

		public NodeCollection Nodes
		{
			get { return m_Nodes; }
		}

		/// <summary>
		/// Columns of the child nodes.
		/// </summary>
		public ColumnHeaderCollection NodesColumns
		{
			get
			{
				if (m_NodesColumns == null)
					m_NodesColumns = new ColumnHeaderCollection(TreeControl);
				return m_NodesColumns;
			}
		}

		public Node Parent
		{
			get { return m_Parent; }
		}

		public AdvTree TreeControl
		{
			get { return m_ParentCollection == null ? null : m_ParentCollection.GetTree(); }
		}

		public int Level
		{
			get { return m_Parent == null ? 0 : m_Parent.Level + 1; }
		}

		public bool Expanded
		{
			get { return m_Expanded; }
			set
			{
				if (m_Expanded == value)
					return;
				m_Expanded = value;
				INodeNotify tree = TreeControl;
				if (tree != null)
					tree.ExpandedChanged(this);
			}
		}

		public void Expand()
		{
			Expanded = true;
		}

		public void Collapse()
		{
			Expanded = false;
		}

		public void Toggle()
		{
			Expanded = !Expanded;
		}

		/// <summary>
		/// Removes the node from the collection that holds it.
		/// </summary>
		public void Remove()
		{
			if (m_ParentCollection != null)
				m_ParentCollection.Remove(this);
		}

		public bool IsSelected
		{
			get { return TreeControl != null && TreeControl.SelectedNode == this; }
		}

		/// <summary>
		/// The node's texts from the top level down to it, joined by the tree's PathSeparator.
		/// </summary>
		public string FullPath
		{
			get
			{
				if (m_Parent == null)
					return Text;
				AdvTree tree = TreeControl;
				return m_Parent.FullPath + (tree == null ? "\\" : tree.PathSeparator) + Text;
			}
		}

		/// <summary>
		/// Where the node's cells are, in tree content coordinates, from the last layout.
		/// </summary>
		public Rectangle Bounds
		{
			get { return m_Bounds; }
		}

		/// <summary>
		/// Where the node's expand button is, from the last layout; empty when it has none.
		/// </summary>
		public Rectangle ExpandPartBounds
		{
			get { return m_ExpandPartBounds; }
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
