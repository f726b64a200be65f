namespace Rendering.Base
{
	/// <summary>
	/// The state a part of a scroll bar is painted in.
	/// </summary>
	internal enum ScrollBarState
	{
		Default,
		Disabled,
		MouseOverControl,
		MouseOverItem,
		Pressed
	}
}
