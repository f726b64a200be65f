namespace QuasaVex.AdvTree
{
	/// <summary>
	/// A column's width: automatic (the widest cell), absolute in pixels, or relative in percent
	/// of the tree's width.
	/// </summary>
	public class ColumnWidth
	{
		public bool AutoSize = false;
		public int Absolute = 0;
		public int Relative = 0;
		private int m_AutoSizeWidth = 0;

		/// <summary>
		/// Width of the widest cell of the column, from the last layout.
		/// </summary>
		public int AutoSizeWidth
		{
			get { return m_AutoSizeWidth; }
		}

		internal void SetAutoSizeWidth(int width)
		{
			m_AutoSizeWidth = width;
		}
	}
}
