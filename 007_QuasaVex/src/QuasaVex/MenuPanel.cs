using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The window of an open popup menu: shows the visible sub-items of a popup item in a column,
	/// tracks the item under the mouse or selected with the arrow keys, opens sub-menus and
	/// clicks the item chosen (which closes the menus).
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class MenuPanel : Form
	{
		private const int Border = 2;
		private PopupItem m_ParentItem;
		private object m_Owner;
		private BaseItem m_HotItem;

		public MenuPanel(PopupItem parentItem, object owner)
		{
			m_ParentItem = parentItem;
			m_Owner = owner;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			this.KeyPreview = true;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			Control c = parentItem.ContainerControl as Control;
			if (c != null)
				this.Font = c.Font;
			foreach (BaseItem item in parentItem.SubItems)
				item.ContainerControl = this;
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		public PopupItem ParentItem
		{
			get { return m_ParentItem; }
		}

		/// <summary>
		/// Lays the visible sub-items out in a column as wide as the widest and sizes the window.
		/// </summary>
		public void RecalcSize()
		{
			int y = Border, width = 0;
			foreach (BaseItem item in m_ParentItem.SubItems)
			{
				if (!item.Visible)
				{
					item.Displayed = false;
					continue;
				}
				item.IsOnMenu = true;
				item.Orientation = eOrientation.Horizontal;
				item.RecalcSize();
				width = Math.Max(width, item.WidthInternal);
			}
			foreach (BaseItem item in m_ParentItem.SubItems)
			{
				if (!item.Visible)
					continue;
				item.LeftInternal = Border;
				item.TopInternal = y;
				item.WidthInternal = width;
				item.Displayed = true;
				y += item.HeightInternal;
			}
			this.ClientSize = new Size(Math.Max(width, 16) + Border * 2, y + Border);
		}

		private ColorScheme GetColors()
		{
			if (m_Owner is DotNetBarManager)
				return ((DotNetBarManager)m_Owner).ColorScheme;
			return new ColorScheme(m_ParentItem.Style);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ColorScheme colors = GetColors();
			using (SolidBrush back = new SolidBrush(colors.BarPopupBackground.IsEmpty ? SystemColors.Menu : colors.BarPopupBackground))
				e.Graphics.FillRectangle(back, ClientRectangle);
			using (Pen border = new Pen(colors.BarPopupBorder.IsEmpty ? SystemColors.ControlDark : colors.BarPopupBorder))
				e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
			ItemPaintArgs pa = new ItemPaintArgs(m_Owner as IOwner, this, e.Graphics, colors);
			pa.IsOnMenu = true;
			foreach (BaseItem item in m_ParentItem.SubItems)
				if (item.Visible && item.Displayed)
					item.Paint(pa);
		}

		private BaseItem ItemAt(Point p)
		{
			foreach (BaseItem item in m_ParentItem.SubItems)
				if (item.Visible && item.Displayed && item.DisplayRectangle.Contains(p))
					return item;
			return null;
		}

		private void SetHotItem(BaseItem item)
		{
			if (m_HotItem == item)
				return;
			if (m_HotItem != null)
			{
				m_HotItem.InternalMouseLeave();
				if (m_HotItem.Expanded)
					m_HotItem.Expanded = false;
			}
			m_HotItem = item;
			if (m_HotItem != null)
				m_HotItem.InternalMouseEnter();
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			BaseItem item = ItemAt(e.Location);
			SetHotItem(item);
			if (item != null)
			{
				item.InternalMouseMove(e);
				if (item is PopupItem && item.SubItems.Count > 0 && !item.Expanded)
					item.Expanded = true;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (m_HotItem != null && !m_HotItem.Expanded)
				SetHotItem(null);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			BaseItem item = ItemAt(e.Location);
			if (item != null && e.Button == MouseButtons.Left)
				Choose(item);
		}

		/// <summary>
		/// Opens the sub-menu of the item, or closes all menus and clicks it.
		/// </summary>
		private void Choose(BaseItem item)
		{
			if (!item.Enabled)
				return;
			if (item is PopupItem && item.SubItems.Count > 0)
			{
				item.Expanded = true;
				return;
			}
			CloseAll();
			item.RaiseClick();
		}

		/// <summary>
		/// Closes this menu and the menus it was opened from.
		/// </summary>
		private void CloseAll()
		{
			PopupItem top = m_ParentItem;
			while (top.Parent is PopupItem && ((PopupItem)top.Parent).PopupControl != null)
				top = (PopupItem)top.Parent;
			top.Expanded = false;
			Bar bar = top.ContainerControl as Bar;
			if (bar != null)
				bar.ReleaseFocus();
		}

		/// <summary>
		/// Up and Down choose the item, Enter or Right opens or clicks it, Escape or Left closes
		/// the menu, and a letter clicks the item with that mnemonic.
		/// </summary>
		public void ProcessKey(KeyEventArgs e)
		{
			PopupItem expanded = m_HotItem as PopupItem;
			if (expanded != null && expanded.PopupControl != null)
			{
				expanded.InternalKeyDown(e);
				return;
			}
			switch (e.KeyCode)
			{
				case Keys.Down:
				case Keys.Up:
					MoveHot(e.KeyCode == Keys.Down ? 1 : -1);
					break;
				case Keys.Enter:
				case Keys.Right:
					if (m_HotItem != null && (e.KeyCode == Keys.Enter || m_HotItem.SubItems.Count > 0))
						Choose(m_HotItem);
					break;
				case Keys.Escape:
				case Keys.Left:
					m_ParentItem.Expanded = false;
					break;
				default:
					foreach (BaseItem item in m_ParentItem.SubItems)
					{
						string text = item.Text;
						int i = text == null ? -1 : text.IndexOf('&');
						if (item.Visible && i >= 0 && i < text.Length - 1 && char.ToUpperInvariant(text[i + 1]) == char.ToUpperInvariant((char)e.KeyValue))
						{
							SetHotItem(item);
							Choose(item);
							break;
						}
					}
					break;
			}
		}

		private void MoveHot(int step)
		{
			int count = m_ParentItem.SubItems.Count;
			if (count == 0)
				return;
			int index = m_HotItem == null ? (step > 0 ? -1 : count) : m_ParentItem.SubItems.IndexOf(m_HotItem);
			for (int n = 0; n < count; n++)
			{
				index = (index + step + count) % count;
				BaseItem item = m_ParentItem.SubItems[index];
				if (item.Visible && item.Enabled)
				{
					SetHotItem(item);
					return;
				}
			}
		}

		/// <summary>
		/// Passes the mouse position on, as a mouse move, when the mouse is over the menu.
		/// </summary>
		public void RelayMouseHover()
		{
			Point p = PointToClient(Control.MousePosition);
			if (ClientRectangle.Contains(p))
				OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
		}

		public void RouteMouseHover()
		{
			RelayMouseHover();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			ProcessKey(e);
		}
	}
}
