namespace Layout
{
	/// <summary>
	/// Space between a shape's bounds and its inner shapes, per side.
	/// </summary>
	internal class PaddingValues
	{
		public int Left, Top, Right, Bottom;

		public PaddingValues(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}
}
