/*
 * Walks an item's children in order and paints each one that is visible, displayed and within the
 * paint clip rectangle. An empty clip rectangle means every child is painted. Each child draws
 * with the clip narrowed to its own display rectangle. The container variant also asks the
 * renderer, when one exists, to draw a separator before each child marked as beginning a group.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using QuasaVex;

namespace ItemPainting
{
	internal class ItemPainter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PaintContainerItems(ItemContainer b, ItemPaintArgs c)
		{
			foreach (BaseItem baseItem in b.SubItems)
			{
				if (baseItem.Visible && baseItem.Displayed)
				{
					// The separator is drawn before the clip-rectangle test, so it is drawn even
					// when its child lies outside that rectangle.
					if (baseItem.BeginGroup && c.GetRenderer() != null)
					{
						c.GetRenderer().DrawItemContainerSeparator(new ItemContainerSeparatorRendererEventArgs(c.Graphics, b, baseItem));
					}
					if (c.ClipRectangle.IsEmpty || c.ClipRectangle.IntersectsWith(baseItem.DisplayRectangle))
					{
						// The clip is saved and restored after each child so that one child's
						// intersection does not narrow the clip for the siblings after it.
						Region region = c.Graphics.Clip.Clone();
						c.Graphics.SetClip(baseItem.DisplayRectangle, CombineMode.Intersect);
						baseItem.Paint(c);
						c.Graphics.Clip = region;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PaintItems(BaseItem b, ItemPaintArgs c)
		{
			foreach (BaseItem baseItem in b.SubItems)
			{
				if (baseItem.Visible && baseItem.Displayed && (c.ClipRectangle.IsEmpty || c.ClipRectangle.IntersectsWith(baseItem.DisplayRectangle)))
				{
					Region region = c.Graphics.Clip.Clone();
					c.Graphics.SetClip(baseItem.DisplayRectangle, CombineMode.Intersect);
					baseItem.Paint(c);
					c.Graphics.Clip = region;
				}
			}
		}
	}
}
