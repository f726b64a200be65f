/*
 * Draws one swatch of a color grid, using the colors in the assigned Office2007ColorTable. It
 * fills the item's bounds with its color, then draws either a two-border highlight or the item's
 * configured border edges. The highlight is shown when the mouse is over the item or when its
 * color matches the selected color of the nearest ColorPickerDropDown ancestor. Clipping and
 * smoothing are changed for drawing, and the clip is put back in a finally block.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using QuasaVex;

namespace ColorItemRendering
{
	internal class ColorItemRenderer : ColorItemRendering.ItemRendererBase, IColorTableProvider
	{
		/// <summary>
		/// Starts null and is read by DrawColorItem without a null check, so ColorTable must be
		/// assigned before any item is drawn.
		/// </summary>
		private QuasaVex.Rendering.Office2007ColorTable colorTable;

		public QuasaVex.Rendering.Office2007ColorTable ColorTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.colorTable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.colorTable = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DrawColorItem(ColorItemRendererEventArgs e)
		{
			bool flag;
			Graphics graphics = e.Graphics;
			ColorItem colorItem = e.ColorItem;
			Rectangle bounds = colorItem.Bounds;
			Color borderColor = this.colorTable.ColorItem.Border;
			Color mouseOverOuterBorder = this.colorTable.ColorItem.MouseOverOuterBorder;
			Color mouseOverInnerBorder = this.colorTable.ColorItem.MouseOverInnerBorder;
			SmoothingMode smoothingMode = graphics.SmoothingMode;
			graphics.SmoothingMode = SmoothingMode.Default;
			// The current clip is saved so it can be restored after all drawing is clipped to the
			// item bounds.
			Region region = graphics.Clip;
			graphics.SetClip(bounds);
			Color selectedColor = Color.Empty;
			ColorPickerDropDown dropDown = null;
			// Walks up the parent chain and stops at the first ColorPickerDropDown found; if there
			// is none, selectedColor stays Color.Empty.
			for (BaseItem i = colorItem.Parent; i != null; i = i.Parent)
			{
				flag = !(i is ColorPickerDropDown);
				if (!flag)
				{
					dropDown = i as ColorPickerDropDown;
					break;
				}
			}
			flag = !(dropDown == null);
			if (flag)
			{
				selectedColor = dropDown.SelectedColor;
			}
			try
			{
				flag = !colorItem.Color.IsEmpty;
				if (flag)
				{
					Rectangle rectangle = bounds;
					// The fill rectangle is grown one pixel on each side, and the clip trims it
					// back to the bounds: bounds (0,0,10,10) fill (-1,-1,12,12).
					rectangle.Inflate(1, 1);
					Drawing.BackgroundFiller.FillVerticalGradientRectangle(graphics, rectangle, colorItem.Color, Color.Empty);
				}
				// With no drop-down, selectedColor is Color.Empty, so an item whose color is also
				// empty compares equal and gets the highlight.
				flag = !colorItem.IsMouseOver && !(selectedColor == colorItem.Color);
				if (!flag)
				{
					Rectangle rectangle1 = bounds;
					rectangle1.Inflate(-1, -1);
					Drawing.BackgroundFiller.DrawRectangleBorder(graphics, mouseOverInnerBorder, rectangle1);
					Drawing.BackgroundFiller.DrawRectangleBorder(graphics, mouseOverOuterBorder, bounds);
				}
				else
				{
					// All draws a single full rectangle, None draws nothing, and any other
					// combination draws each flagged edge as its own line.
					eColorItemBorder border = colorItem.Border;
					flag = !(border == eColorItemBorder.All);
					if (!flag)
					{
						Drawing.BackgroundFiller.DrawRectangleBorder(graphics, borderColor, bounds);
					}
					else
					{
						flag = border != eColorItemBorder.None;
						if (flag)
						{
							Pen pen = new Pen(borderColor);
							try
							{
								flag = !((border & eColorItemBorder.Left) == eColorItemBorder.Left);
								if (!flag)
								{
									// Edges are drawn at Right - 1 and Bottom - 1 so they stay
									// inside the bounds: for bounds (0,0,10,10) the right edge is
									// at x = 9.
									graphics.DrawLine(pen, bounds.X, bounds.Y, bounds.X, bounds.Bottom - 1);
								}
								flag = !((border & eColorItemBorder.Right) == eColorItemBorder.Right);
								if (!flag)
								{
									graphics.DrawLine(pen, bounds.Right - 1, bounds.Y, bounds.Right - 1, bounds.Bottom - 1);
								}
								flag = !((border & eColorItemBorder.Top) == eColorItemBorder.Top);
								if (!flag)
								{
									graphics.DrawLine(pen, bounds.X, bounds.Y, bounds.Right - 1, bounds.Y);
								}
								flag = !((border & eColorItemBorder.Bottom) == eColorItemBorder.Bottom);
								if (!flag)
								{
									graphics.DrawLine(pen, bounds.X, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
								}
							}
							finally
							{
								flag = pen == null;
								if (!flag)
								{
									((IDisposable)pen).Dispose();
								}
							}
						}
					}
				}
			}
			finally
			{
				// A null saved region is handled by ResetClip, which removes clipping entirely.
				flag = region == null;
				if (!flag)
				{
					graphics.Clip = region;
				}
				else
				{
					graphics.ResetClip();
				}
			}
			graphics.SmoothingMode = smoothingMode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColorItemRenderer()
		{
			this.colorTable = null;
		}
	}
}
