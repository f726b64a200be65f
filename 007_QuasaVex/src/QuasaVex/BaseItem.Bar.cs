using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// What the bars and their manager need of every item: clicking it (with its owner's
	/// ItemClick), its owner, focus, its shortcut text and whether a window belongs to it.
	/// </summary>
	public abstract partial class BaseItem
	{
		private static int m_NextId;
		private readonly int m_Id = ++m_NextId;
		private bool m_AutoExpand;

		/// <summary>
		/// Occurs when the item is clicked (by the mouse, a mnemonic or a shortcut).
		/// </summary>
		public event EventHandler Click;

		/// <summary>
		/// An identity of the item that is unique in the process.
		/// </summary>
		public object Id
		{
			get { return m_Id; }
		}

		/// <summary>
		/// Whether the sub-items of the item's children open as the mouse moves over them (set
		/// while a menu of the item is open).
		/// </summary>
		public bool AutoExpand
		{
			get { return m_AutoExpand; }
			set { m_AutoExpand = value; }
		}

		/// <summary>
		/// The item's shortcuts as text, joined by ";"; empty when it has none.
		/// </summary>
		public string ShortcutString
		{
			get { return Shortcuts.Count == 0 ? "" : Shortcuts.ToString(";"); }
		}

		/// <summary>
		/// The owner of the item: that of its popup, or the owner of the bar or control it is on.
		/// </summary>
		public object GetOwner()
		{
			for (BaseItem item = this; item != null; item = item.Parent)
			{
				PopupItem popup = item as PopupItem;
				if (popup != null && popup.GetPopupOwner() != null)
					return popup.GetPopupOwner();
				if (item.Parent == null)
				{
					Bar bar = item.ContainerControl as Bar;
					if (bar != null)
						return bar.Owner;
					return item.ContainerControl as IOwner;
				}
			}
			return null;
		}

		/// <summary>
		/// Clicks the item: raises its Click and the ItemClick of the bar and owner it is on.
		/// </summary>
		public virtual void RaiseClick()
		{
			if (!Enabled)
				return;
			if (Click != null)
				Click(this, EventArgs.Empty);
			BaseItem root = this;
			while (root.Parent != null)
				root = root.Parent;
			Bar bar = root.ContainerControl as Bar;
			if (bar != null)
				bar.InvokeItemClick(this);
			else
			{
				IOwnerItemEvents events = GetOwner() as IOwnerItemEvents;
				if (events != null)
					events.InvokeItemClick(this);
			}
		}

		public virtual void InternalMouseDown(MouseEventArgs e)
		{
		}

		public virtual void OnGotFocus()
		{
		}

		public virtual void OnLostFocus()
		{
		}

		/// <summary>
		/// Runs the commands that waited for the item's bar to finish a change.
		/// </summary>
		public virtual void OnProcessDelayedCommands()
		{
		}

		/// <summary>
		/// True when the window of the given handle belongs to the item (its popup or a control
		/// it shows).
		/// </summary>
		public virtual bool IsAnyOnHandle(int handle)
		{
			foreach (BaseItem item in SubItems)
				if (item.IsAnyOnHandle(handle))
					return true;
			return false;
		}

		/// <summary>
		/// True when the control exists and has a window.
		/// </summary>
		public static bool IsHandleValid(Control c)
		{
			return c != null && !c.IsDisposed && c.IsHandleCreated;
		}
	}
}
