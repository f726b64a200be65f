using System;
using System.Collections;
using System.Windows.Forms;
using HostSupport;

namespace Registration
{
	/// <summary>
	/// Passes the application's keyboard and mouse messages to the bars and managers that have
	/// open popups or menus, before the control under them gets the message. One message filter
	/// serves every hooked owner.
	/// </summary>
	internal static class OwnerHookManager
	{
		private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;
		private const int WM_MOUSEMOVE = 0x200, WM_MOUSEWHEEL = 0x20A;
		private static ArrayList m_Owners = new ArrayList();
		private static MessageFilter m_Filter;

		public static void HookApplicationFocus(QuasaVex.Bar bar)
		{
			Add(bar);
		}

		public static void RegisterHookOwner(QuasaVex.DotNetBarManager manager)
		{
			Add(manager);
		}

		/// <summary>
		/// Removes an owner; the filter goes when the last owner does.
		/// </summary>
		public static void UnregisterHookOwner(object owner)
		{
			m_Owners.Remove(owner);
			if (m_Owners.Count == 0 && m_Filter != null)
			{
				Application.RemoveMessageFilter(m_Filter);
				m_Filter = null;
			}
		}

		internal static void Add(IBarLayoutSupport owner)
		{
			if (m_Owners.Contains(owner))
				return;
			m_Owners.Add(owner);
			if (m_Filter == null)
			{
				m_Filter = new MessageFilter();
				Application.AddMessageFilter(m_Filter);
			}
		}

		/// <summary>
		/// Offers a message to the hooked owners, the last hooked first; true when one handled it.
		/// </summary>
		internal static bool Dispatch(ref Message m)
		{
			IBarLayoutSupport[] owners = new IBarLayoutSupport[m_Owners.Count];
			m_Owners.CopyTo(owners);
			for (int i = owners.Length - 1; i >= 0; i--)
			{
				IBarLayoutSupport owner = owners[i];
				bool handled = false;
				switch (m.Msg)
				{
					case WM_KEYDOWN:
						handled = owner.OnKeyDown(m.HWnd, m.WParam, m.LParam);
						break;
					case WM_SYSKEYDOWN:
						handled = owner.OnSysKeyDown(m.HWnd, m.WParam, m.LParam);
						break;
					case WM_KEYUP:
					case WM_SYSKEYUP:
						handled = owner.OnSysKeyUp(m.HWnd, m.WParam, m.LParam);
						break;
					case WM_MOUSEMOVE:
						handled = owner.OnMouseMove(m.HWnd, m.WParam, m.LParam);
						break;
					case WM_MOUSEWHEEL:
						handled = owner.OnMouseWheel(m.HWnd, m.WParam, m.LParam);
						break;
					case 0x201: case 0x204: case 0x207: case 0xA1: case 0xA4: case 0xA7:
						handled = owner.OnMouseDown(m.HWnd, m.WParam, m.LParam);
						break;
				}
				if (handled)
					return true;
			}
			return false;
		}

		private class MessageFilter : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				return Dispatch(ref m);
			}
		}
	}
}
