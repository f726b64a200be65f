namespace QuasaVex
{
	/// <summary>What a button shows: its image, its text or both.</summary>
	public enum eButtonStyle
	{
		Default,
		TextOnlyAlways,
		ImageAndText
	}
}
