namespace QuasaVex
{
	/// <summary>
	/// Where a dropped item goes: the index in the target's items and whether before or after it.
	/// </summary>
	public class InsertPosition
	{
		public int Position;
		public bool Before;
		public IDesignTimeProvider TargetProvider;
	}
}
