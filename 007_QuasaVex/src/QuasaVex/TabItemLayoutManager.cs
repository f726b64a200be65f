using System.Drawing;
using QuasaVex.ContentManager;
using Runtime;

namespace QuasaVex
{
	/// <summary>
	/// Measures the tabs of a TabStrip for SerialContentLayoutManager: caption, image and close
	/// button plus padding, turned on end for tabs on the left or right side unless the text stays
	/// horizontal. MeasureTabItem handlers may replace the size.
	/// </summary>
	internal class TabItemLayoutManager : IBlockLayout
	{
		private TabStrip m_TabStrip;
		public Size FixedTabSize = Size.Empty;
		public Size CloseButtonSize = new Size(11, 11);
		public bool CloseButtonOnTabs = false;
		public bool HorizontalText = false;
		public int PaddingHeight = 4;
		public int PaddingWidth = 4;
		public Graphics Graphics = null;

		public TabItemLayoutManager(TabStrip tabStrip)
		{
			m_TabStrip = tabStrip;
		}

		public Rectangle Layout(IBlock block, Size availableSize)
		{
			TabItem tab = (TabItem)block;
			if (!tab.Visible)
				return Rectangle.Empty;
			bool vertical = (m_TabStrip.TabAlignment == eTabStripAlignment.Left || m_TabStrip.TabAlignment == eTabStripAlignment.Right) && !HorizontalText;
			Size size = FixedTabSize;
			if (size.Width <= 0 || size.Height <= 0)
			{
				Font font = m_TabStrip.Font;
				if (tab == m_TabStrip.SelectedTab && m_TabStrip.SelectedTabFont != null)
					font = m_TabStrip.SelectedTabFont;
				Size text = Size.Empty;
				if (tab.Text.Length > 0 && Graphics != null)
					text = TextDrawingHelper.MeasureStringSize(Graphics, tab.Text, font, Size.Empty, eTextFormat.SingleLine);
				int width = text.Width + PaddingWidth * 2 + 8;
				int height = System.Math.Max(text.Height, font.Height);
				Size image = tab.Icon != null ? tab.GetIconSize() : (tab.GetImage() != null ? tab.GetImage().Size : Size.Empty);
				if (!image.IsEmpty)
				{
					width += image.Width + 4;
					height = System.Math.Max(height, image.Height);
				}
				if (CloseButtonOnTabs && tab.CloseButtonVisible)
				{
					width += CloseButtonSize.Width + 6;
					height = System.Math.Max(height, CloseButtonSize.Height);
				}
				height += PaddingHeight;
				if (size.Width <= 0)
					size.Width = width;
				if (size.Height <= 0)
					size.Height = height;
			}
			if (vertical)
				size = new Size(size.Height, size.Width);
			if (m_TabStrip.HasMeasureTabItemListeners())
			{
				MeasureTabItemEventArgs e = new MeasureTabItemEventArgs(tab, size);
				m_TabStrip.OnMeasureTabItem(e);
				size = e.Size;
			}
			return new Rectangle(Point.Empty, size);
		}
	}
}
