using System.Drawing;
using System.Windows.Forms;
using Elements;
using QuasaVex.TextMarkup;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// One cell of a node: a check box, an image and a text (plain or markup), each placed by the
	/// tree's layout.
	/// </summary>
	public class Cell
	{
		private string m_Text = "";
		private ElementBase m_TextMarkup = null;
		private CellImages m_Images;
		internal Node m_Parent = null;
		internal Rectangle m_Bounds = Rectangle.Empty;
		internal Rectangle m_CheckBoxBounds = Rectangle.Empty;
		internal Rectangle m_ImageBounds = Rectangle.Empty;
		internal Rectangle m_TextBounds = Rectangle.Empty;
		internal bool m_MouseOver = false;

		public string Name = "";
		public object Tag = null;
		public bool Enabled = true;
		public bool CheckBoxVisible = false;
		public CheckState CheckState = CheckState.Unchecked;
		public QuasaVex.eCheckBoxStyle CheckBoxStyle = QuasaVex.eCheckBoxStyle.CheckBox;
		public Control HostedControl = null;
		public ElementStyle StyleNormal = null;

		public Cell()
		{
			m_Images = new CellImages(this);
		}

		public Cell(string text) : this()
		{
			Text = text;
		}

		/// <summary>
		/// The cell text; text with tags is shown as markup.
		/// </summary>
		public string Text
		{
			get { return m_Text; }
			set
			{
				m_Text = value == null ? "" : value;
				m_TextMarkup = MarkupParser.Parse(m_Text);
				AdvTree tree = m_Parent == null ? null : m_Parent.TreeControl;
				if (tree != null)
					tree.RecalcLayout();
			}
		}

		public bool Checked
		{
			get { return CheckState != CheckState.Unchecked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		public Node Parent
		{
			get { return m_Parent; }
		}

		public CellImages Images
		{
			get { return m_Images; }
		}

		public bool IsEnabled()
		{
			return Enabled && (m_Parent == null || m_Parent.Enabled);
		}

		public bool IsMouseOver
		{
			get { return m_MouseOver; }
		}

		/// <summary>
		/// Bounds of the cell and of its parts, in tree content coordinates, from the last layout.
		/// </summary>
		public Rectangle Bounds
		{
			get { return m_Bounds; }
		}

		public Rectangle CheckBoxBounds
		{
			get { return m_CheckBoxBounds; }
		}

		public Rectangle ImageBounds
		{
			get { return m_ImageBounds; }
		}

		public Rectangle GetTextBounds()
		{
			return m_TextBounds;
		}

		/// <summary>
		/// The parsed markup of the text, or null for plain text.
		/// </summary>
		internal ElementBase GetTextMarkup()
		{
			return m_TextMarkup;
		}
	}
}
