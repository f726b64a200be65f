using System.Drawing;
using ItemPainting;
using QuasaVex.Rendering;

namespace QuasaVex
{
	/// <summary>
	/// An item that holds other items in a row or a column, with its own background style. The
	/// renderer paints the background and the group separators, then each item.
	/// </summary>
	public class ItemContainer : ImageItem
	{
		private ElementStyle m_BackgroundStyle = new ElementStyle();
		private eOrientation m_LayoutOrientation = eOrientation.Horizontal;
		private eVerticalItemsAlignment m_VerticalItemAlignment = eVerticalItemsAlignment.Top;
		private int m_ItemSpacing;

		public ItemContainer()
		{
			IsContainer = true;
		}

		public ElementStyle BackgroundStyle
		{
			get { return m_BackgroundStyle; }
		}

		public ElementStyle Style
		{
			get { return m_BackgroundStyle; }
		}

		public eOrientation LayoutOrientation
		{
			get { return m_LayoutOrientation; }
			set { m_LayoutOrientation = value; }
		}

		public eVerticalItemsAlignment VerticalItemAlignment
		{
			get { return m_VerticalItemAlignment; }
			set { m_VerticalItemAlignment = value; }
		}

		public int ItemSpacing
		{
			get { return m_ItemSpacing; }
			set { m_ItemSpacing = value; }
		}

		/// <summary>
		/// Sizes each visible item and places them one after another; the container grows to hold
		/// them.
		/// </summary>
		public override void RecalcSize()
		{
			int x = LeftInternal, y = TopInternal, width = 0, height = 0;
			foreach (BaseItem item in SubItems)
			{
				item.Displayed = item.Visible;
				if (!item.Visible)
					continue;
				item.RecalcSize();
				item.LeftInternal = x;
				item.TopInternal = y;
				if (m_LayoutOrientation == eOrientation.Horizontal)
				{
					x += item.WidthInternal + m_ItemSpacing;
					width = x - LeftInternal;
					height = System.Math.Max(height, item.HeightInternal);
				}
				else
				{
					y += item.HeightInternal + m_ItemSpacing;
					height = y - TopInternal;
					width = System.Math.Max(width, item.WidthInternal);
				}
			}
			WidthInternal = width;
			HeightInternal = height;
		}

		public override void Paint(ItemPaintArgs p)
		{
			BaseRenderer renderer = p.GetRenderer();
			if (renderer != null)
				renderer.DrawItemContainer(new ItemContainerRendererEventArgs(p.Graphics, this, p));
			new ItemPainter().PaintContainerItems(this, p);
		}
	}
}
