namespace DockingState
{
	/// <summary>
	/// Saved dock state of a bar while it is dragged.
	/// </summary>
	internal class BarDockState
	{
	}
}
