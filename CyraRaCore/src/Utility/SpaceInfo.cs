namespace CyraRa.Core.Utility
{
	public enum ProviderDestinationStatus
	{
		Ready,
		Unavailable
	}

	/// <summary>
	/// Space at a backup destination, in bytes.
	/// </summary>
	public class SpaceInfo
	{
		private ProviderDestinationStatus status;
		private long used;

		public SpaceInfo(ProviderDestinationStatus status, bool known, long available, long used, int expected)
		{
			this.status = status;
			this.used = used;
		}

		public ProviderDestinationStatus Status
		{
			get { return status; }
		}

		public long Used
		{
			get { return used; }
		}
	}
}
