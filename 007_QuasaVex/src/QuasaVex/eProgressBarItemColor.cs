namespace QuasaVex
{
	/// <summary>The colours a progress bar is drawn in.</summary>
	public enum eProgressBarItemColor
	{
		Normal,
		Paused,
		Error
	}
}
