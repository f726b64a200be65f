using System.Drawing;
using ItemPainting;

namespace QuasaVex
{
	/// <summary>
	/// The root item of a bar: lays its visible sub-items out in a row or a column, inside its
	/// padding and with ItemSpacing between them.
	/// </summary>
	public partial class GenericItemContainer : ImageItem
	{
		private int m_PaddingLeft = 1, m_PaddingRight = 1, m_PaddingTop = 1, m_PaddingBottom = 1, m_ItemSpacing;

		public GenericItemContainer()
		{
			IsContainer = true;
		}

		public int PaddingLeft
		{
			get { return m_PaddingLeft; }
			set { m_PaddingLeft = value; }
		}

		public int PaddingRight
		{
			get { return m_PaddingRight; }
			set { m_PaddingRight = value; }
		}

		public int PaddingTop
		{
			get { return m_PaddingTop; }
			set { m_PaddingTop = value; }
		}

		public int PaddingBottom
		{
			get { return m_PaddingBottom; }
			set { m_PaddingBottom = value; }
		}

		public int ItemSpacing
		{
			get { return m_ItemSpacing; }
			set { m_ItemSpacing = value; }
		}

		/// <summary>
		/// Called before the items are sized; false means the items are already sized and only
		/// need placing.
		/// </summary>
		protected virtual bool OnBeforeLayout()
		{
			return true;
		}

		public override void RecalcSize()
		{
			if (m_SuspendLayout)
				return;
			bool resize = OnBeforeLayout();
			if (m_LayoutType == eLayoutType.DockContainer)
			{
				LayoutDockContainer();
				return;
			}
			LayoutItems(resize);
		}

		public override void Paint(ItemPaintArgs p)
		{
			new ItemPainter().PaintItems(this, p);
		}
	}
}
