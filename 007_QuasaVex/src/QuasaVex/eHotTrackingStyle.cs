namespace QuasaVex
{
	/// <summary>How an item shows that the mouse is over it.</summary>
	public enum eHotTrackingStyle
	{
		Default,
		None,
		Color,
		Image
	}
}
