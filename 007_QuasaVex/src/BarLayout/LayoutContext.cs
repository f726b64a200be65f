namespace BarLayout
{
	/// <summary>
	/// What a layout pass of the manager's bars shares.
	/// </summary>
	internal class LayoutContext
	{
	}
}
