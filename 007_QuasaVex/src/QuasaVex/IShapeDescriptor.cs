using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuasaVex
{
	/// <summary>
	/// The outline a button is painted in.
	/// </summary>
	public interface IShapeDescriptor
	{
		bool CanDrawShape(Rectangle bounds);
		GraphicsPath GetShape(Rectangle bounds);
		GraphicsPath GetInnerShape(Rectangle bounds, int borderSize);
	}
}
