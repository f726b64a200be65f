using System.Collections;

namespace QuasaVex
{
	public partial class SubItemsCollection
	{
		private bool m_NotificationsSuspended;

		/// <summary>
		/// Suspends (false) or resumes (true) the notifications of a bulk change.
		/// </summary>
		internal void SetNotificationsEnabled(bool notify)
		{
			m_NotificationsSuspended = !notify;
		}

		/// <summary>
		/// Copies the items to a list.
		/// </summary>
		internal void CopyToList(ArrayList list)
		{
			list.AddRange(InnerList);
		}

		/// <summary>
		/// Makes every item's parent this collection's owner again.
		/// </summary>
		public void SyncItems()
		{
			foreach (BaseItem item in InnerList)
				if (item.Parent != m_Owner)
					item.SetParent(m_Owner);
		}
	}
}
