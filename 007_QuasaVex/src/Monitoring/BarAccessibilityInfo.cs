using System;
using Registration;

namespace Monitoring
{
	/// <summary>
	/// Keeps a bar or manager hooked to the application's messages while it exists, for the popups
	/// it shows at design time.
	/// </summary>
	internal class BarAccessibilityInfo : IDisposable
	{
		private HostSupport.IBarLayoutSupport m_Owner;

		public BarAccessibilityInfo(HostSupport.IBarLayoutSupport owner)
		{
			m_Owner = owner;
			OwnerHookManager.Add(owner);
		}

		public void Dispose()
		{
			if (m_Owner != null)
				OwnerHookManager.UnregisterHookOwner(m_Owner);
			m_Owner = null;
		}
	}
}
