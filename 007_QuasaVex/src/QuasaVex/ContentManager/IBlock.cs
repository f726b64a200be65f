using System.Drawing;

namespace QuasaVex.ContentManager
{
	/// <summary>
	/// A rectangular block that a layout manager places.
	/// </summary>
	public interface IBlock
	{
		Rectangle Bounds { get; set; }
	}
}
