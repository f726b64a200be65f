using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// What a bar needs of its root item: the layout (rows that wrap or stretch, a column, or the
	/// one page of a dock container), its sizes, mnemonics and the item under a point.
	/// </summary>
	public partial class GenericItemContainer
	{
		private eLayoutType m_LayoutType = eLayoutType.Toolbar;
		private bool m_WrapItems, m_Stretch, m_SuspendLayout, m_EqualButtonSize, m_CanCustomize = true, m_MoreItemsOnMenu;
		private bool m_GlobalItem = true, m_SystemContainer;
		internal Color m_BackgroundColor = Color.Empty;
		private int m_DockedWidth, m_DockedHeight, m_DockedMinSize, m_DockedBottomMinSize;

		public eLayoutType LayoutType
		{
			get { return m_LayoutType; }
			set { m_LayoutType = value; }
		}

		/// <summary>
		/// Whether items that do not fit the width go on a new row.
		/// </summary>
		public bool WrapItems
		{
			get { return m_WrapItems; }
			set { m_WrapItems = value; }
		}

		/// <summary>
		/// Whether the container keeps the width (height) it is given instead of its items' size.
		/// </summary>
		public bool Stretch
		{
			get { return m_Stretch; }
			set { m_Stretch = value; }
		}

		/// <summary>
		/// While true, RecalcSize does nothing.
		/// </summary>
		public bool SuspendLayout
		{
			get { return m_SuspendLayout; }
			set { m_SuspendLayout = value; }
		}

		public bool EqualButtonSize
		{
			get { return m_EqualButtonSize; }
			set { m_EqualButtonSize = value; }
		}

		public bool CanCustomize
		{
			get { return m_CanCustomize; }
			set { m_CanCustomize = value; }
		}

		public bool MoreItemsOnMenu
		{
			get { return m_MoreItemsOnMenu; }
			set { m_MoreItemsOnMenu = value; }
		}

		public bool GlobalItem
		{
			get { return m_GlobalItem; }
			set { m_GlobalItem = value; }
		}

		public bool SystemContainer
		{
			get { return m_SystemContainer; }
			set { m_SystemContainer = value; }
		}

		public Color BackColor
		{
			get { return m_BackgroundColor; }
			set { m_BackgroundColor = value; }
		}

		public int VisibleSubItems
		{
			get
			{
				int count = 0;
				foreach (BaseItem item in SubItems)
					if (item.Visible)
						count++;
				return count;
			}
		}

		/// <summary>
		/// The smallest width (height) a docked dock container may be resized to.
		/// </summary>
		public int DockedMinSize
		{
			get { return m_DockedMinSize; }
			set { m_DockedMinSize = value; }
		}

		public int DockedBottomMinSize
		{
			get { return m_DockedBottomMinSize; }
			set { m_DockedBottomMinSize = value; }
		}

		/// <summary>The docked width the user gave the dock container (0 = none).</summary>
		internal int GetDockedWidth()
		{
			return m_DockedWidth;
		}

		/// <summary>The docked height the user gave the dock container (0 = none).</summary>
		internal int GetDockedHeight()
		{
			return m_DockedHeight;
		}

		/// <summary>Sets the docked width.</summary>
		internal void SetDockedWidth(int width)
		{
			m_DockedWidth = width;
		}

		/// <summary>Sets the docked height.</summary>
		internal void SetDockedHeight(int height)
		{
			m_DockedHeight = height;
		}

		internal int GetSavedWidth()
		{
			return m_DockedWidth;
		}

		internal int GetSavedHeight()
		{
			return m_DockedHeight;
		}

		/// <summary>Sets the docked width, as a loaded layout gives it.</summary>
		internal void SetTabLayoutType(int width)
		{
			m_DockedWidth = width;
		}

		/// <summary>Sets the docked height, as a loaded layout gives it.</summary>
		internal void SetTabFont(int height)
		{
			m_DockedHeight = height;
		}

		/// <summary>
		/// Sizes every sub-item again, for a new image size.
		/// </summary>
		public void RefreshImageSize()
		{
			foreach (BaseItem item in SubItems)
				item.RecalcSize();
		}

		/// <summary>
		/// After the binding context of the bar changed: the items take it.
		/// </summary>
		internal void RefreshItemsBindingContext()
		{
			Control c = ContainerControl as Control;
			foreach (BaseItem item in SubItems)
				item.BindingContext = c != null ? c.BindingContext : null;
		}

		/// <summary>
		/// The sub-item that is expanded (shows its popup), or null.
		/// </summary>
		public BaseItem ExpandedItem()
		{
			foreach (BaseItem item in SubItems)
				if (item.Expanded)
					return item;
			return null;
		}

		/// <summary>
		/// The visible sub-item under a point of the bar, or null.
		/// </summary>
		public BaseItem ItemAtLocation(int x, int y)
		{
			foreach (BaseItem item in SubItems)
				if (item.Visible && item.Displayed && item.DisplayRectangle.Contains(x, y))
					return item;
			return null;
		}

		/// <summary>
		/// Runs the enabled, visible sub-item whose text has the character after its "&amp;";
		/// an item with sub-items opens them. True when one was found.
		/// </summary>
		public bool ProcessMnemonic(int charCode)
		{
			char c = char.ToUpperInvariant((char)charCode);
			foreach (BaseItem item in SubItems)
			{
				if (!item.Visible || !item.Enabled || item.Text == null)
					continue;
				int i = item.Text.IndexOf('&');
				if (i < 0 || i == item.Text.Length - 1 || char.ToUpperInvariant(item.Text[i + 1]) != c)
					continue;
				if (item.SubItems.Count > 0 && item is PopupItem)
					item.Expanded = true;
				else
					item.RaiseClick();
				return true;
			}
			return false;
		}

		/// <summary>ProcessMnemonic.</summary>
		internal bool ProcessMnemonicInternal(int charCode)
		{
			return ProcessMnemonic(charCode);
		}

		private BaseItem m_HotSubItem;

		/// <summary>
		/// Tracks the sub-item under the mouse: it is told when the mouse enters and leaves it,
		/// and the control is repainted.
		/// </summary>
		public override void InternalMouseMove(MouseEventArgs e)
		{
			BaseItem item = ItemAtLocation(e.X, e.Y);
			if (item != m_HotSubItem)
			{
				if (m_HotSubItem != null)
					m_HotSubItem.InternalMouseLeave();
				m_HotSubItem = item;
				if (item != null)
					item.InternalMouseEnter();
				// While a sub-item shows its drop-down, moving onto another opens that one's.
				if (item is PopupItem && item.SubItems.Count > 0 && ExpandedItem() != null)
					item.Expanded = true;
				Control c = ContainerControl as Control;
				if (c != null)
					c.Invalidate();
			}
			if (item != null)
				item.InternalMouseMove(e);
		}

		public override void InternalMouseLeave()
		{
			if (m_HotSubItem == null)
				return;
			m_HotSubItem.InternalMouseLeave();
			m_HotSubItem = null;
			Control c = ContainerControl as Control;
			if (c != null)
				c.Invalidate();
		}

		/// <summary>
		/// Lays the items out in rows (horizontal) or a column (vertical), wrapping at the given
		/// width when WrapItems, and sizes the container to them unless it stretches.
		/// </summary>
		private void LayoutItems(bool resize)
		{
			bool horizontal = Orientation == eOrientation.Horizontal;
			int available = horizontal ? WidthInternal : HeightInternal;
			int x = LeftInternal + m_PaddingLeft, y = TopInternal + m_PaddingTop;
			int lineStart = horizontal ? x : y, lineSize = 0, maxLength = 0;
			ArrayList visible = new ArrayList();
			foreach (BaseItem item in SubItems)
			{
				if (!item.Visible)
				{
					item.Displayed = false;
					continue;
				}
				if (resize)
					item.RecalcSize();
				visible.Add(item);
			}
			int equal = 0;
			if (m_EqualButtonSize)
				foreach (BaseItem item in visible)
					equal = Math.Max(equal, horizontal ? item.WidthInternal : item.HeightInternal);
			foreach (BaseItem item in visible)
			{
				if (equal > 0)
				{
					if (horizontal)
						item.WidthInternal = equal;
					else
						item.HeightInternal = equal;
				}
				int length = horizontal ? item.WidthInternal : item.HeightInternal;
				int pos = horizontal ? x : y;
				if (m_WrapItems && available > 0 && pos > lineStart && pos + length > (horizontal ? LeftInternal : TopInternal) + available - (horizontal ? m_PaddingRight : m_PaddingBottom))
				{
					if (horizontal)
					{
						x = lineStart;
						y += lineSize + m_ItemSpacing;
					}
					else
					{
						y = lineStart;
						x += lineSize + m_ItemSpacing;
					}
					lineSize = 0;
				}
				item.LeftInternal = x;
				item.TopInternal = y;
				item.Displayed = true;
				if (horizontal)
				{
					x += item.WidthInternal + m_ItemSpacing;
					lineSize = Math.Max(lineSize, item.HeightInternal);
					maxLength = Math.Max(maxLength, x - m_ItemSpacing - LeftInternal);
				}
				else
				{
					y += item.HeightInternal + m_ItemSpacing;
					lineSize = Math.Max(lineSize, item.WidthInternal);
					maxLength = Math.Max(maxLength, y - m_ItemSpacing - TopInternal);
				}
			}
			if (!horizontal)
			{
				// In a column every item takes the column's width, as menu items do.
				int width = lineSize;
				foreach (BaseItem item in visible)
					if (item.LeftInternal == LeftInternal + m_PaddingLeft)
						item.WidthInternal = Math.Max(item.WidthInternal, width);
			}
			int across = (horizontal ? y - TopInternal : x - LeftInternal) + lineSize;
			if (horizontal)
			{
				if (!m_Stretch || WidthInternal <= 0)
					WidthInternal = maxLength + m_PaddingRight;
				HeightInternal = Math.Max(across + m_PaddingBottom, 0);
			}
			else
			{
				if (!m_Stretch || HeightInternal <= 0)
					HeightInternal = maxLength + m_PaddingBottom;
				WidthInternal = Math.Max(across + m_PaddingRight, 0);
			}
		}

		/// <summary>
		/// A dock container shows one page: the displayed dock tab fills the container.
		/// </summary>
		private void LayoutDockContainer()
		{
			BaseItem shown = null;
			foreach (BaseItem item in SubItems)
			{
				if (item.Visible && item.Displayed && shown == null)
					shown = item;
				else
					item.Displayed = false;
			}
			if (shown == null)
			{
				foreach (BaseItem item in SubItems)
				{
					if (item.Visible)
					{
						shown = item;
						break;
					}
				}
			}
			if (shown == null)
				return;
			shown.Displayed = true;
			if (WidthInternal <= 0 || HeightInternal <= 0)
			{
				shown.RecalcSize();
				WidthInternal = Math.Max(WidthInternal, shown.WidthInternal);
				HeightInternal = Math.Max(HeightInternal, shown.HeightInternal);
			}
			shown.LeftInternal = LeftInternal;
			shown.TopInternal = TopInternal;
			shown.WidthInternal = WidthInternal;
			shown.HeightInternal = HeightInternal;
		}
	}
}
