using System.Drawing;

namespace QuasaVex.ContentManager
{
	/// <summary>
	/// Measures the blocks a layout manager places.
	/// </summary>
	public interface IBlockLayout
	{
		/// <summary>
		/// Measures the block for the available size and returns its bounds (the size counts).
		/// </summary>
		Rectangle Layout(IBlock block, Size availableSize);
	}
}
