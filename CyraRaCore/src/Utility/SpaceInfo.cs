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
		private bool known;
		private long available;
		private long used;
		private int expected;

		public SpaceInfo(ProviderDestinationStatus status, bool known, long available, long used, int expected)
		{
			this.status = status;
			this.known = known;
			this.available = available;
			this.used = used;
			this.expected = expected;
		}

		public ProviderDestinationStatus Status
		{
			get { return status; }
		}

		public long Available
		{
			get { return available; }
		}

		public long Used
		{
			get { return used; }
		}
	}
}
