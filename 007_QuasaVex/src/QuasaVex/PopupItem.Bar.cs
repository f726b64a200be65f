using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// Opening the sub-items of a popup item in a menu window, and closing it.
	/// </summary>
	public abstract partial class PopupItem
	{
		private MenuPanel m_PopupControl;

		/// <summary>
		/// The window of the open popup, or null.
		/// </summary>
		public Control PopupControl
		{
			get { return m_PopupControl; }
		}

		/// <summary>
		/// The owner set on the popup item itself, or null.
		/// </summary>
		internal object GetPopupOwner()
		{
			return m_Owner;
		}

		/// <summary>
		/// Setting it opens (true) or closes (false) the popup of the sub-items.
		/// </summary>
		public override bool Expanded
		{
			get { return base.Expanded; }
			set
			{
				if (base.Expanded == value)
					return;
				if (value)
				{
					if (SubItems.Count == 0)
						return;
					// The owner closes the item it had open, so one drop-down is open at a time.
					IOwner owner = ((BaseItem)this).GetOwner() as IOwner;
					if (owner != null)
						owner.SetExpandedItem(this);
					base.Expanded = true;
					Control c = ContainerControl as Control;
					Point p;
					if (c != null && c.IsHandleCreated)
						p = c.PointToScreen(Orientation == eOrientation.Vertical || c is MenuPanel
							? new Point(DisplayRectangle.Right, DisplayRectangle.Top)
							: new Point(DisplayRectangle.Left, DisplayRectangle.Bottom));
					else
						p = Control.MousePosition;
					PopupMenu(p);
				}
				else
				{
					base.Expanded = false;
					ClosePopup();
				}
				Control container = ContainerControl as Control;
				if (container != null)
					container.Invalidate();
			}
		}

		/// <summary>
		/// Opens the sub-items in a menu window at the given screen point.
		/// </summary>
		public virtual void PopupMenu(Point screen)
		{
			if (m_PopupControl != null)
				return;
			object owner = ((BaseItem)this).GetOwner();
			PopupOpenEventArgs args = new PopupOpenEventArgs();
			IOwnerMenuSupport menu = owner as IOwnerMenuSupport;
			if (menu != null)
			{
				menu.InvokePopupOpen(this, args);
				if (args.Cancel)
				{
					base.Expanded = false;
					return;
				}
				menu.RegisterPopup(this);
				menu.InvokePopupShowing(this, EventArgs.Empty);
			}
			base.Expanded = true;
			m_PopupControl = new MenuPanel(this, owner);
			m_PopupControl.RecalcSize();
			m_PopupControl.Location = screen;
			m_PopupControl.Show();
		}

		/// <summary>
		/// Closes the popup and the popups of its sub-items.
		/// </summary>
		public virtual void ClosePopup()
		{
			foreach (BaseItem item in SubItems)
				if (item.Expanded)
					item.Expanded = false;
			if (m_PopupControl == null)
				return;
			MenuPanel panel = m_PopupControl;
			m_PopupControl = null;
			base.Expanded = false;
			panel.Close();
			panel.Dispose();
			IOwnerMenuSupport menu = ((BaseItem)this).GetOwner() as IOwnerMenuSupport;
			if (menu != null)
			{
				menu.UnregisterPopup(this);
				menu.InvokePopupClose(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// A key pressed while the popup is open goes to its menu.
		/// </summary>
		public virtual void InternalKeyDown(KeyEventArgs e)
		{
			if (m_PopupControl != null)
				m_PopupControl.ProcessKey(e);
		}

		public override bool IsAnyOnHandle(int handle)
		{
			if (m_PopupControl != null && m_PopupControl.IsHandleCreated && m_PopupControl.Handle.ToInt32() == handle)
				return true;
			return base.IsAnyOnHandle(handle);
		}
	}
}
