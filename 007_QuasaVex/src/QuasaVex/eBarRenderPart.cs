namespace QuasaVex
{
	/// <summary>A part of a bar that PreRender and PostRender handlers may paint.</summary>
	public enum eBarRenderPart
	{
		Background,
		Caption,
		CaptionText,
		CloseButton,
		CustomizeButton,
		AutoHideButton,
		CaptionTaskPane,
		GrabHandle,
		ResizeHandle,
		All
	}
}
