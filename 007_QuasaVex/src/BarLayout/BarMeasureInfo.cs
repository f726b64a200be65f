namespace BarLayout
{
	/// <summary>
	/// Cached measurements of a bar's items.
	/// </summary>
	internal class BarMeasureInfo
	{
	}
}
