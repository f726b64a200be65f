namespace QuasaVex
{
	/// <summary>
	/// An item of a personalized menu, which shows only the recently used items.
	/// </summary>
	public interface IPersonalizedMenuItem
	{
		eMenuVisibility MenuVisibility { get; set; }
		bool RecentlyUsed { get; set; }
	}
}
