namespace QuasaVex
{
	/// <summary>A button of a caption or of the MDI system item.</summary>
	public enum CaptionButtonStatus
	{
		None,
		Help,
		Minimize,
		Maximize,
		Restore,
		Close
	}
}
