namespace Geometry
{
	/// <summary>
	/// A point relative to the top-left corner of the bounds a shape is painted in.
	/// </summary>
	internal class GridPoint
	{
		public int X;
		public int Y;

		public GridPoint()
		{
		}

		public GridPoint(int x, int y)
		{
			X = x;
			Y = y;
		}
	}
}
