using System.Drawing;
using System.Windows.Forms;

namespace Rendering.Base
{
	/// <summary>
	/// Base class for scrollbar renderers.
	/// </summary>
	internal class ScrollBarRendererBase
	{
		/// <summary>
		/// Paints the scrollbar thumb.
		/// </summary>
		public virtual void PaintThumb(Graphics g, Rectangle bounds, ArrowDirection direction, ScrollBarState flags)
		{
		}

		/// <summary>
		/// Paints the up arrow area.
		/// </summary>
		public virtual void PaintUpArrow(Graphics g, Rectangle bounds, ScrollBarState flags)
		{
		}

		/// <summary>
		/// Paints the left arrow area.
		/// </summary>
		public virtual void PaintLeftArrow(Graphics g, Rectangle bounds, ScrollBarState flags)
		{
		}

		/// <summary>
		/// Paints the scrollbar background.
		/// </summary>
		public virtual void PaintBackground(Graphics g, Rectangle bounds,
			ScrollBarState flags, bool vertical, bool lineBorder, bool right)
		{
		}

		/// <summary>
		/// Every paint method here does nothing. A renderer paints only the parts it overrides.
		/// </summary>
		public ScrollBarRendererBase()
		{
		}
	}
}
