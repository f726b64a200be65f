using System.Drawing;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// A column of the tree: its header text, width and the names of its header styles.
	/// </summary>
	public class ColumnHeader
	{
		private ColumnWidth m_Width = new ColumnWidth();
		private Rectangle m_Bounds = Rectangle.Empty;
		private bool m_SizeChanged = true;

		public string Name = "";
		public string Text = "";
		public bool Visible = true;
		public Image Image = null;
		public string StyleNormal = "";
		public string StyleMouseDown = "";
		public string StyleMouseOver = "";
		internal bool IsFirstVisible = false;
		internal bool IsLastVisible = false;

		public ColumnHeader()
		{
		}

		public ColumnHeader(string text)
		{
			Text = text;
		}

		public ColumnWidth Width
		{
			get { return m_Width; }
		}

		/// <summary>
		/// Where the header is, from the last layout.
		/// </summary>
		public Rectangle Bounds
		{
			get { return m_Bounds; }
		}

		internal void SetBounds(Rectangle bounds)
		{
			m_Bounds = bounds;
		}

		internal void SetSizeChanged(bool changed)
		{
			m_SizeChanged = changed;
		}
	}
}
