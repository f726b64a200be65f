/*
 * Paints the themed tab strip by filling the background, drawing each visible tab into its own
 * bitmap, and then painting the navigation box over the scroll area. Each tab is first drawn
 * upright as if the strip were on top, and the bitmap is then turned for Bottom, Left or Right
 * alignment before it is copied onto the control. PaintTabStrip(Graphics) drives the work and
 * calls PaintTabItem once per tab, or twice for Bottom tabs, once for the tab shape and once for
 * its icon and caption. CreateTabPath builds a tab outline the same way: it lays the shape out
 * horizontally, then mirrors it for Bottom or rotates it with a matrix for the side alignments.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace QuasaVex
{
	public partial class TabStrip : Control
	{
		[
			MethodImpl(MethodImplOptions.NoInlining)
		]
		private GraphicsPath CreateTabPath(Rectangle rect, int radius, eTabStripAlignment alignment, bool bClose)
		{
			// For Left and Right, width and height are swapped so the outline is built flat and
			// only turned at the end.
			Rectangle b = rect;
			
			if(alignment == eTabStripAlignment.Left)
			{
				b = new Rectangle(rect.X, rect.Y, rect.Height, rect.Width);
			}
			else if(alignment == eTabStripAlignment.Right)
			{
				b = new Rectangle(rect.Right - rect.Height, rect.Y, rect.Height, rect.Width);
			}

			GraphicsPath b2 = new GraphicsPath();
			Point[] array = new Point[4];
			// The slanted left edge starts Height-1 pixels left of b.X. For b = (10,0,80,20) the
			// four points are (-9,19), (-6,17), (8,3) and (12,1).
			array[0].X = b.X + 2 - (b.Height + 1);
			array[0].Y = b.Bottom - 1;
			array[1].X = array[0].X + 3;
			array[1].Y = array[0].Y - 2;
			array[2].X = array[1].X + b.Height - 6;
			array[2].Y = b.Y + 3;
			array[3].X = array[2].X + 4;
			array[3].Y = b.Y + 1;

			// This takes all four points as three curve segments with tension 0.5. It gives the
			// slope a soft S-shape instead of a straight diagonal.
			b2.AddCurve(array, 0, 3, 0.5f);
			
			// The top edge runs to Right-radius, then a straight diagonal cuts the corner down to
			// (Right, Y+radius).
			b2.AddLine(array[3].X + 1, b.Y, b.Right - radius, b.Y);
			b2.AddLine(b.Right - radius, b.Y, b.Right, b.Y + radius);
			b2.AddLine(b.Right, b.Y + radius, b.Right, b.Bottom - 1);
			
			// Without bClose the figure stays open, so it suits drawing an outline with no bottom
			// edge. With bClose the base line is added and the figure closed, so the path can be
			// filled.
			if(bClose)
			{
				b2.AddLine(array[0].X, b.Bottom, b.Right, b.Bottom);
				b2.CloseAllFigures();
			}
			
			// The top-aligned path built above is thrown away and rebuilt mirrored top-to-bottom,
			// with the curve descending and the clipped corner at the bottom right.
			if(alignment == eTabStripAlignment.Bottom)
			{
				b2.Dispose();
				b2 = new GraphicsPath();
				
				array = new Point[4];
				array[0].X = b.X + 2 - (b.Height + 1);
				array[0].Y = b.Top + 1;
				array[1].X = array[0].X + 3;
				array[1].Y = array[0].Y + 2;
				array[2].X = array[1].X + b.Height - 6;
				array[2].Y = b.Bottom - 3;
				array[3].X = array[2].X + 4;
				array[3].Y = b.Bottom - 1;

				b2.AddCurve(array, 0, 3, 0.5f);
				
				b2.AddLine(array[3].X + 1, b.Bottom, b.Right - radius, b.Bottom);
				b2.AddLine(b.Right - radius, b.Bottom, b.Right, b.Bottom - radius);
				b2.AddLine(b.Right, b.Bottom - radius, b.Right, b.Y + 1);
				
				if(bClose)
				{
					b2.AddLine(array[0].X, b.Y, b.Right, b.Y);
					b2.CloseAllFigures();
				}
			}
			else if(alignment == eTabStripAlignment.Left)
			{
				Matrix m = new Matrix();
				// Rotating about the bottom-left corner turns the flat shape upright. The appended
				// translation moves it back into rect, because b was given rect's height and width
				// swapped.
				m.RotateAt(-90, new PointF(b.X, b.Bottom));
				m.Translate(b.Height, b.Width - b.Height, MatrixOrder.Append);
				b2.Transform(m);
			}
			else if(alignment == eTabStripAlignment.Right)
			{
				Matrix m = new Matrix();
				m.RotateAt(90, new PointF(b.Right, b.Bottom));
				m.Translate(-b.Height, b.Width - (b.Height - 1), MatrixOrder.Append);
				b2.Transform(m);
			}

			return b2;
		}
		
		[
			MethodImpl(MethodImplOptions.NoInlining)
		]
		private void PaintTabStrip(Graphics g)
		{
			// Falls back to DefaultRenderTabStrip when no renderer is set, since every
			// renderer.FillRectangle call below uses it.
			if(renderer == null)
			{
				DefaultRenderTabStrip();
			}
			
			if(colorScheme.TabBackground.IsEmpty)
			{
				renderer.FillRectangle(g, Theming.TabPart.TabBackground, States.TabItemState.Disabled, this.ClientRectangle);
			}
			else
			{
				// The gradient is used only when a second colour is set and the control has a
				// non-zero size. A zero-size rectangle cannot define a linear gradient.
				if(!colorScheme.TabBackground2.IsEmpty && this.Width > 0
					&& this.Height > 0)
				{
					Brush b = Drawing.GradientBrushFactory.CreateLinearBrush(this.ClientRectangle, colorScheme.TabBackground, colorScheme.TabBackground2, colorScheme.TabBackgroundGradientAngle);
					
					try
					{
					g.FillRectangle(b, this.ClientRectangle);
					}
					finally
					{
						if(b != null)
							b.Dispose();
					}
				}
				else
				{
					Brush b = new System.Drawing.SolidBrush(colorScheme.TabBackground);
					
					try
					{
					g.FillRectangle(b, this.DisplayRectangle);
					}
					finally
					{
						if(b != null)
							b.Dispose();
					}
				}
			}
			
			Rectangle displayRect = this.AdjustDisplayRectangle(this.DisplayRectangle, false, false);

			TabItem sel = this.SelectedTab;

			eTextFormat captionFormat = eTextFormat.EndEllipsis
				| eTextFormat.HorizontalCenter | eTextFormat.SingleLine 
				| eTextFormat.VerticalCenter;
			
			if(drawsBackground == true)
			{
				this.PaintTabStrip(g, displayRect);
			}
			
			// draw more lines for TabControl so that we don't see the tab page border
			// after the tab strip
			
			if(this.Parent is TabControl)
			{
				if(alignment == eTabStripAlignment.Top)
				{
					renderer.FillRectangle(g, Theming.TabPart.StripBorder, States.TabItemState.Background, new Rectangle(0, displayRect.Bottom, this.ClientRectangle.Width, this.ClientRectangle.Height));
				}
				else
				{
					Size bmpSize = new Size(this.Width, 5);
			
					if(alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right)
					{
						// Side strips run along the control's height, so the flat band takes
						// Height as its length before it is rotated to vertical.
						bmpSize = new Size(this.Height, 5);
					}
	
					using(Bitmap band = new Bitmap(bmpSize.Width, bmpSize.Height, g))
					{
						using(Graphics g2 = Graphics.FromImage(band))
						{
							renderer.FillRectangle(g2, Theming.TabPart.StripBorder, States.TabItemState.Background, new Rectangle(0, 0, bmpSize.Width, bmpSize.Height));
						}
						
						if(alignment == eTabStripAlignment.Left)
						{
							band.RotateFlip(RotateFlipType.Rotate270FlipNone);
							g.DrawImageUnscaled(band, displayRect.Right, 0);
						}
						else if(alignment == eTabStripAlignment.Right)
						{
							band.RotateFlip(RotateFlipType.Rotate90FlipNone);
							g.DrawImageUnscaled(band, displayRect.X - band.Width, 0);
						}
						else if(alignment == eTabStripAlignment.Bottom)
						{
							band.RotateFlip(RotateFlipType.Rotate180FlipNone);
							g.DrawImageUnscaled(band, 0, displayRect.Y - band.Height);
						}
					}
				}
			}
			
			// A top strip gets one extra pixel of height so the selected tab can overlap the
			// border line beneath it.
			if(alignment == eTabStripAlignment.Top)
			{
				displayRect.Height += 1;
			}
			
			// The clip grows by one pixel toward the page side for each alignment. This lets the
			// enlarged selected tab paint over the border.
			Rectangle clipRect = displayRect;
			
			if(alignment == eTabStripAlignment.Bottom)
			{
				clipRect.Y -= 1;
				clipRect.Height += 1;
			}
			else if(alignment == eTabStripAlignment.Left)
			{
				clipRect.Width += 1;
			}
			else if(alignment == eTabStripAlignment.Right)
			{
				clipRect.X -= 1;
				clipRect.Width += 1;
			}
			
			// The navigation box's scroll area is cut from the clip so tabs scrolled under it are
			// not drawn there.
			if(this.IsNavigationBoxVisible() == true)
			{
				if(alignment == eTabStripAlignment.Right || alignment == eTabStripAlignment.Left)
				{
					clipRect.Height -= this.navigationBox.ScrollArea.Height;
				}
				else
				{
					clipRect.Width -= this.navigationBox.ScrollArea.Width;
				}
			}
			
			g.SetClip(clipRect);
			
			foreach(TabItem tab in tabs)
			{
				if(!(tab.Visible == true && displayRect.IntersectsWith(tab.DisplayRectangle)))
					continue;
				
				// A RenderTabItem handler can set Cancel to skip the built-in drawing of this tab.
				if(this.HasRenderTabItemListeners() == true)
				{
					RenderTabItemEventArgs args = new RenderTabItemEventArgs(tab, g);
					
					this.OnRenderTabItem(args);
					
					if(args.Cancel == true)
						continue;
				}
				
				Rectangle rect = tab.DisplayRectangle;
				// rect2 is the tab in its own bitmap coordinates, laid out flat, so side tabs swap
				// width and height.
				Rectangle rect2 = new Rectangle(0, 0, rect.Width, rect.Height);
				
				if(alignment == eTabStripAlignment.Right || alignment == eTabStripAlignment.Left)
				{
					rect2 = new Rectangle(0, 0, rect.Height, rect.Width);
				}
				
				// The selected tab's bitmap is 2 pixels taller. For Bottom, Left and Right, the
				// target is also moved one pixel toward the strip's outer edge, so the extra
				// height reaches into the page border.
				if(tab == sel)
				{
					if(alignment == eTabStripAlignment.Top)
					{
						rect2.Height += 2;
					}
					else if(alignment == eTabStripAlignment.Bottom)
					{
						rect2.Height += 2;
						rect.Y -= 1;
					}
					else if(alignment == eTabStripAlignment.Left)
					{
						rect2.Height += 2;
						rect.X -= 1;
					}
					else if(alignment == eTabStripAlignment.Right)
					{
						rect2.Height += 2;
						rect.X -= 1;
					}
				}

				using(Bitmap tabBitmap = new Bitmap(rect2.Width, rect2.Height, g))

				{
					using(Graphics g2 = Graphics.FromImage(tabBitmap))
					{
						// The bitmap is cleared to transparent so the strip background shows
						// around the tab's shape.
						using(Brush b = new SolidBrush(Color.Transparent))
						{
							g2.FillRectangle(b, 0, 0, tabBitmap.Width, tabBitmap.Height);
						}
						
						// For Bottom, the shape is painted, the bitmap is turned 180 degrees, and
						// then the icon and caption are painted. The shape ends up flipped while
						// the text stays upright.
						if(alignment == eTabStripAlignment.Bottom)
						{
							this.PaintTabItem(g2, rect2, tab, captionFormat, rect2, true, false);
							
							tabBitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
							
							this.PaintTabItem(g2, rect2, tab, captionFormat, rect2, false, true);
						}
						else
						{
							this.PaintTabItem(g2, rect2, tab, captionFormat, rect2, true, true);
						}
					}
					
					// Side tabs are drawn flat and rotated afterwards, so their captions run
					// vertically.
					if(alignment == eTabStripAlignment.Left)
					{
						tabBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
					}
					else if(alignment == eTabStripAlignment.Right)
					{
						tabBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
					}
					
					g.DrawImageUnscaled(tabBitmap, rect);
					
					tabBitmap.Dispose();
				}
				
				// RenderTabStrip handlers are raised after each tab is drawn and receive the same
				// kind of per-tab arguments.
				if(this.HasRenderTabStripListeners() == true)
				{
					RenderTabItemEventArgs args = new RenderTabItemEventArgs(tab, g);
					
					this.OnRenderTabStrip(args);
				}
			}
			
			g.ResetClip();
			
			// The scroll area is filled with the tab background before the navigation box paints,
			// which hides any tab pixels beneath it.
			if(this.IsNavigationBoxVisible() == true && navigationBox.ScrollingEnabled == true)
			{
				g.SetClip(navigationBox.ScrollArea);
				
				using(Brush b = new SolidBrush(colorScheme.TabBackground))
				{
					g.FillRectangle(b, navigationBox.ScrollArea);
				}
				
				navigationBox.Paint(g);
				
				g.ResetClip();
			}
		}

		[
			MethodImpl(MethodImplOptions.NoInlining)
		]
		private void PaintTabItem(Graphics g, Rectangle area, TabItem item,
			eTextFormat eTextFormat, Rectangle clipArea, bool drawTop, bool drawBottom)
		{
			TabColors colors = this.GetTabColors(item);
			
			// The state is the default one for the tab body. The tab under the close button and
			// the hot tab each get their own state.
			States.TabItemState state = States.TabItemState.Normal2;
			
			if(closeButtonTab == item)
			{
				state = States.TabItemState.Hot2;
			}
			else if(item == hotTab)
			{
				state = States.TabItemState.Selected2;
			}
			
			if(drawTop)
			{
				// The body is filled one pixel taller than area, and then area moves down one
				// pixel for the content.
				renderer.FillRectangle(g, Theming.TabPart.CloseButton, state, new Rectangle(area.X, area.Y, area.Width, area.Height + 1));
			}
			
			area.Offset(0, 1);
			
			if(drawBottom)
			{
				if(closeButtonsEnabled && item.CloseButtonVisible)
				{
					// area is passed by ref so the close button call can change the space left for
					// the icon and caption.
					Rectangle closeRect = this.DrawCloseButton(g, alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right, item.CloseButtonPressed, item == closeButtonTab || item == SelectedTab, ref area);
					
					// move location
					closeRect.Offset(item.DisplayRectangle.Location);
					
					item.CloseButtonBounds = closeRect;
				}
				else
				{
					item.CloseButtonBounds = Rectangle.Empty;
				}
	
				Image img = item.GetImage();
				Icon icon = item.Icon;
				
				// An image or icon is drawn only if it fits with a 4-pixel margin. For area.Width
				// 30 and a 16-pixel icon, 20 <= 30, so the icon is drawn at X+4 and area then
				// shrinks by 18 pixels.
				if((img != null && img.Width + 4 <= area.Width) ||
					(icon != null && item.GetIconSize().Width + 4 <= area.Width))
				{
					if(icon != null)
					{
						Rectangle iconArea = new Rectangle(area.X + 4,
							area.Y + (area.Height - item.GetIconSize().Height) / 2, item.GetIconSize().Width,
							item.GetIconSize().Height);
						
						// The icon is skipped unless it fits completely inside clipArea. The image
						// branch below makes no such check.
						if(clipArea.Contains(iconArea))
						{
							g.DrawIcon(icon, iconArea);
						}
						area.X += item.GetIconSize().Width + 2;
						area.Width -= item.GetIconSize().Width + 2;
					}
					else
					{
						if(img != null)
						{
							// show image
							g.DrawImage(img, area.X + 4, area.Y + (area.Height - img.Height) / 2, img.Width, img.Height);
							area.X += img.Width + 2;
							area.Width -= img.Width + 2;
						}
					}
					
					// After the icon or image, the caption area is trimmed by one pixel top and
					// bottom and shifted 3 pixels right, with a net 4 pixels taken from its width.
					area.Inflate(0, -1);

					area.Width -= 4;
					area.X += 3;
				}
				
				// show caption
				if(!hideUnselectedText || item == hotTab)
				{
					Font f = Font;
					
					if(item == hotTab && this.selectedFont != null)
					{
						f = this.selectedFont;
					}
					
					// The caption is skipped completely when the remaining width is at or below
					// minTextWidth.
					if(area.Width > minTextWidth)
					{
						Runtime.TextDrawingHelper.DrawText(g, item.Text, f, colors.TextColor,
							area, eTextFormat);
					}
				
					if(this.showFocusRect == true && this.Focused == true && item == hotTab)
					{
						ControlPaint.DrawFocusRectangle(g, this.ShrinkBounds(area));
					}
				}
			}
		}
	}
}
