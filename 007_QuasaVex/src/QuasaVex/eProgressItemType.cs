namespace QuasaVex
{
	/// <summary>Whether a progress bar shows its value or a running marquee.</summary>
	public enum eProgressItemType
	{
		Standard,
		Marquee
	}
}
