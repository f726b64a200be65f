using System;
using System.Collections;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// Listens to the messages of a form the bars and managers are on: tells them when the
	/// application is activated or deactivated and when the form moves, and while a modal
	/// customize dialog is open keeps mouse clicks from the form.
	/// </summary>
	internal class OwnerWindow : NativeWindow
	{
		private const int WM_ACTIVATEAPP = 0x1C, WM_WINDOWPOSCHANGING = 0x46;
		private ArrayList m_Owners = new ArrayList();
		private ArrayList m_RuntimeOwners = new ArrayList();
		private bool m_DesignMode;
		private bool m_FilterMouse;

		public OwnerWindow(bool designMode)
		{
			m_DesignMode = designMode;
		}

		public void AddOwner(IOwner owner) { m_Owners.Add(owner); }
		public void RemoveOwner(IOwner owner) { m_Owners.Remove(owner); }
		public bool ContainsOwner(IOwner owner) { return m_Owners.Contains(owner); }
		public int OwnerCount() { return m_Owners.Count; }
		public void AddRuntimeOwner(IOwner owner) { m_RuntimeOwners.Add(owner); }
		public void RemoveRuntimeOwner(IOwner owner) { m_RuntimeOwners.Remove(owner); }
		public bool ContainsRuntimeOwner(IOwner owner) { return m_RuntimeOwners.Contains(owner); }
		public int RuntimeOwnerCount() { return m_RuntimeOwners.Count; }
		public void EnableMouseMessageFiltering() { m_FilterMouse = true; }
		public void DisableMouseMessageFiltering() { m_FilterMouse = false; }

		protected override void WndProc(ref Message m)
		{
			if (m_FilterMouse && !m_DesignMode && (m.Msg >= 0x201 && m.Msg <= 0x209 || m.Msg >= 0xA1 && m.Msg <= 0xA9))
				return;
			if (m.Msg == WM_ACTIVATEAPP || m.Msg == WM_WINDOWPOSCHANGING)
			{
				ArrayList owners = new ArrayList(m_Owners);
				owners.AddRange(m_RuntimeOwners);
				foreach (IOwner owner in owners)
				{
					if (m.Msg == WM_WINDOWPOSCHANGING)
						owner.OnParentPositionChanging();
					else if (m.WParam != IntPtr.Zero)
						owner.OnApplicationActivate();
					else
						owner.OnApplicationDeactivate();
				}
			}
			base.WndProc(ref m);
		}
	}
}
