using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuasaVex
{
	/// <summary>
	/// A rectangle with round corners of the given radius; a radius of 0 gives square corners.
	/// </summary>
	public class RoundRectangleShapeDescriptor : IShapeDescriptor
	{
		public static RoundRectangleShapeDescriptor RoundCorner2 = new RoundRectangleShapeDescriptor(2);

		private int m_CornerSize;

		public RoundRectangleShapeDescriptor() : this(2)
		{
		}

		public RoundRectangleShapeDescriptor(int cornerSize)
		{
			m_CornerSize = cornerSize;
		}

		public bool CanDrawShape(Rectangle bounds)
		{
			return bounds.Width > m_CornerSize * 2 && bounds.Height > m_CornerSize * 2;
		}

		public GraphicsPath GetShape(Rectangle bounds)
		{
			return Drawing.BackgroundFiller.GetRoundRectanglePath(bounds, m_CornerSize);
		}

		public GraphicsPath GetInnerShape(Rectangle bounds, int borderSize)
		{
			return Drawing.BackgroundFiller.GetRoundRectanglePath(bounds, m_CornerSize > borderSize ? m_CornerSize - borderSize : 0);
		}
	}
}
