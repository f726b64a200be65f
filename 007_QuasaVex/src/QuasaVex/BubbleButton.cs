using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// A button of a bubble bar: an image that grows when the mouse is near.
	/// </summary>
	public class BubbleButton : BaseItem
	{
		public Image Image;

		public override void Paint(ItemPaintArgs p)
		{
			if (Image != null)
				p.Graphics.DrawImage(Image, DisplayRectangle);
		}
	}
}
