/*
 * Paints a tab strip in a slanted-tab style, and sizes and paints each tab's close button.
 * PaintTabs first fills the strip background and the band that joins the selected tab to the
 * content area. It then clips drawing to the tab area and walks the tabs one by one, filling and
 * outlining each tab's path before laying out its close button, icon or image and text.
 * DrawCloseButton takes the tab's bounds by ref and shrinks them, so the icon and text are placed
 * in the space that is left. The clip is reset and the navigation box is painted last, so it sits
 * on top of any tabs under it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Runtime;

namespace QuasaVex
{
	public partial class TabStrip
	{
		#region Painting

		/// <summary>
		/// Paints the tabs.
		/// </summary>
		/// <param name="g">Graphics object the tabs are painted on.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Legacy code, this code works fine.")]
		private void PaintTabs(Graphics g)
		{
			// This rectangle ignores scrolling. In the Top case it only sets the height of the
			// band below the selected-tab background, and it is recomputed before the tabs are
			// drawn.
			Rectangle contentRect = this.AdjustDisplayRectangle(this.DisplayRectangle, false, false);

			if (this.drawsBackground == true)
			{
				this.PaintTabStrip(g, this.AdjustDisplayRectangle(this.DisplayRectangle, false, false));
			}

			// The gradient is used only when a second color is set and the control has a positive
			// width and height. Otherwise the background is a solid fill.
			if (this.colorScheme.TabBackground2.IsEmpty == false && this.Height > 0 && this.Width > 0)
			{
				// The angle is turned so the gradient keeps the same direction relative to the
				// tabs. For example, an angle of 90 becomes -90 for Bottom, 0 for Left and 180 for
				// Right.
				int angle = colorScheme.TabBackgroundGradientAngle;
				if (this.alignment == eTabStripAlignment.Bottom)
					angle = angle - 180;
				else if (this.alignment == eTabStripAlignment.Left)
					angle = angle - 90;
				else if (this.alignment == eTabStripAlignment.Right)
					angle = angle + 90;
				using (System.Drawing.Drawing2D.LinearGradientBrush b = Drawing.GradientBrushFactory.CreateLinearBrush(this.DisplayRectangle, colorScheme.TabBackground, colorScheme.TabBackground2, angle))
					g.FillRectangle(b, this.DisplayRectangle);
			}
			else
			{
				using (SolidBrush b = new SolidBrush(this.colorScheme.TabBackground))
					g.FillRectangle(b, this.DisplayRectangle);
			}

			if (this.colorScheme.TabBorder.IsEmpty == false)
			{
				using (Pen p = new Pen(this.colorScheme.TabBorder))
					g.DrawRectangle(p, this.DisplayRectangle);
			}

			TabItem selectedTab = this.SelectedTab;

			eTextFormat tabTextFormat = eTextFormat.EndEllipsis | eTextFormat.HorizontalCenter | eTextFormat.SingleLine | eTextFormat.VerticalCenter;

			Rectangle selTabBgRect = GetContentBounds(this.DisplayRectangle);
			// The second selected color is preferred over the first. A selected tab that has a
			// predefined color and its own BackColor2 overrides both.
			Color selBgColor = this.colorScheme.TabItemSelectedBackground2.IsEmpty ? this.colorScheme.TabItemSelectedBackground : this.colorScheme.TabItemSelectedBackground2;
			if (selectedTab != null && selectedTab.PredefinedColor != ePredefinedColor.None && selectedTab.BackColor2.IsEmpty == false)
				selBgColor = selectedTab.BackColor2;

			// Selected TAB has to match the bar background...
			switch (this.alignment)
			{
				// Fills from the bottom of the content bounds down by Height minus the bottom of
				// the unscrolled content rectangle.
				case eTabStripAlignment.Top:
					using (SolidBrush b = new SolidBrush(selBgColor))
						g.FillRectangle(b, selTabBgRect.X, selTabBgRect.Bottom, selTabBgRect.Width, this.Height - contentRect.Bottom);

					if (selectedTab != null)
					{
						using (Pen p = new Pen(this.colorScheme.TabItemSelectedBorder, 1))
						{
							// The tab rectangle is widened leftward by its height to cover the
							// slanted leading edge. For example, X=50, W=80, H=20 becomes X=31,
							// W=100, Right=131, and the two lines below stop short of that span,
							// leaving the opening under the selected tab.
							System.Drawing.Rectangle r = selectedTab.DisplayRectangle;
							r.Width += r.Height;
							r.X -= (r.Height - 1);

							// When the navigation box would overlap it, the span is cut to end 2
							// px before the box's scroll area.
							if (IsNavigationBoxVisible() == true && r.Right > this.navigationBox.ScrollArea.X)
								r.Width -= (r.Right - this.navigationBox.ScrollArea.X + 2);

							g.DrawLine(p, selTabBgRect.X, selTabBgRect.Bottom, r.X - 1, selTabBgRect.Bottom);
							g.DrawLine(p, r.Right + 1, selTabBgRect.Bottom, selTabBgRect.Right, selTabBgRect.Bottom);

							// Inside a TabControl, side lines carry the border down to the client
							// bottom.
							if (this.Parent is TabControl)
							{
								g.DrawLine(p, selTabBgRect.X, selTabBgRect.Bottom, selTabBgRect.X, this.ClientRectangle.Bottom);
								g.DrawLine(p, selTabBgRect.Right - 1, selTabBgRect.Bottom, selTabBgRect.Right - 1, this.ClientRectangle.Bottom);
							}
						}
					}
					break;
				// Left tabs: the selected color fills to the right of the content bounds, and a
				// single border line runs down its inner edge.
				case eTabStripAlignment.Left:
					using (SolidBrush b = new SolidBrush(selBgColor))
						g.FillRectangle(b, selTabBgRect.Right, selTabBgRect.Y, this.Width - selTabBgRect.Width, this.Height);

					using (Pen p = new Pen(this.colorScheme.TabItemSelectedBorder, 1))
					{
						g.DrawLine(p, selTabBgRect.Right - 1, selTabBgRect.Y, selTabBgRect.Right - 1, selTabBgRect.Bottom);
						// Match the corners to parent background...
						if (this.Parent is TabControl)
						{
							g.DrawLine(p, selTabBgRect.Right - 1, selTabBgRect.Y, this.ClientRectangle.Right, selTabBgRect.Y);
							g.DrawLine(p, selTabBgRect.Right - 1, selTabBgRect.Bottom - 1, this.ClientRectangle.Right, selTabBgRect.Bottom - 1);
						}
					}
					break;
				// Right tabs: the fill covers from x=0 for the width not taken by the content
				// bounds.
				case eTabStripAlignment.Right:
					using (SolidBrush b = new SolidBrush(selBgColor))
						g.FillRectangle(b, 0, 0, this.Width - selTabBgRect.Width, this.Height);

					using (Pen p = new Pen(this.colorScheme.TabItemSelectedBorder, 1))
					{
						g.DrawLine(p, selTabBgRect.X, selTabBgRect.Y, selTabBgRect.X, selTabBgRect.Bottom);
						// Match the corners to parent background...
						if (this.Parent is TabControl)
						{
							g.DrawLine(p, selTabBgRect.X, selTabBgRect.Y, 0, selTabBgRect.Y);
							g.DrawLine(p, selTabBgRect.X, selTabBgRect.Bottom - 1, 0, selTabBgRect.Bottom - 1);
						}
					}
					break;
				// Bottom tabs: the fill covers from the top of the control down to the content
				// bounds.
				default:
					using (SolidBrush b = new SolidBrush(selBgColor))
						g.FillRectangle(b, selTabBgRect.X, 0, selTabBgRect.Width, selTabBgRect.Y);

					using (Pen p = new Pen(this.colorScheme.TabItemSelectedBorder, 1))
					{
						g.DrawLine(p, selTabBgRect.X, selTabBgRect.Y, selTabBgRect.Right, selTabBgRect.Y);
						// Match the corners to parent background...
						if (this.Parent is TabControl)
						{
							g.DrawLine(p, selTabBgRect.X, selTabBgRect.Y, selTabBgRect.X, 0);
							g.DrawLine(p, selTabBgRect.Right - 1, selTabBgRect.Y, selTabBgRect.Right - 1, 0);
						}
					}
					break;
			}

			// Clip tabs to content area, since they can overflow
			contentRect = AdjustDisplayRectangle(this.DisplayRectangle, navigationBox.ScrollingEnabled, true);
			Rectangle oldContentRect = contentRect;
			g.SetClip(contentRect);

			// Now draw tabs...
			bool first = true;
			bool hasTabs = tabs.Count > 0;

			int i = 0;
			bool reverse = false;
			int lastPos = -1;

			// Left tabs, and Top or Bottom tabs in right-to-left mode, are walked from last to
			// first. Tabs painted later overlap those painted earlier.
			if (this.alignment == eTabStripAlignment.Left || (this.IsRightToLeft() && (this.alignment == eTabStripAlignment.Top || this.alignment == eTabStripAlignment.Bottom)))
			{
				i = tabs.Count - 1;
				reverse = true;
			}

			// The index moves forward or back before any skip check, so each continue still makes
			// progress. hasTabs turns false once the last index has been used.
			while (hasTabs == true)
			{
				TabItem item = tabs[i];

				if (reverse == true)
				{
					i--;
					if (i < 0)
						hasTabs = false;
				}
				else
				{
					i++;
					if (i >= tabs.Count)
						hasTabs = false;
				}

				// Tabs that are hidden or lie wholly outside the clip are skipped.
				if (item.Visible == false || contentRect.IntersectsWith(item.DisplayRectangle) == false)
					continue;

				// A listener can cancel the default drawing. The continue then also skips the
				// RenderTabStrip event and the reset of first at the end of the loop.
				if (HasRenderTabItemListeners())
				{
					RenderTabItemEventArgs rte = new RenderTabItemEventArgs(item, g);
					this.OnRenderTabItem(rte);
					if (rte.Cancel == true)
						continue;
				}

				TabColors c = this.GetTabColors(item);

				Rectangle rectTab = item.DisplayRectangle;
				if (alignment == eTabStripAlignment.Right)
					rectTab.Height -= 1;

				// Vertical tabs: text is drawn rotated and the layout runs top to bottom.
				if (this.alignment == eTabStripAlignment.Left || this.alignment == eTabStripAlignment.Right)
				{
					// lastPos holds the X of the current column. A new X means a new column of
					// tabs, so first is set again. For example, tabs at X=0 then X=22 make the
					// X=22 tab first.
					if (lastPos == -1)
						lastPos = item.DisplayRectangle.X;

					if (lastPos != item.DisplayRectangle.X)
					{
						lastPos = item.DisplayRectangle.X;
						first = true;
					}

					// The closed path (true) is used for filling; the open path built later is
					// used for the outline.
					GraphicsPath path = CreateTabPath(rectTab, 2, alignment, true);

					Region oldClip = g.Clip;

					// The first tab of a column and the hot tab are clipped to their full path
					// bounds, so their whole shape shows. Other tabs are clipped to their own
					// rectangle, so their slanted edge does not paint over the neighbour drawn
					// before them.
					if (first == true || item == this.hotTab)
					{
						RectangleF r = path.GetBounds();
						r.Width += 1;

						if (alignment == eTabStripAlignment.Left)
						{
							if (first == true && item != this.hotTab)
								r.Width -= 1;
						}
						else
						{
							r.Height += 1;
							if (first == true && item != this.hotTab)
								r.X += 1;
						}

						// SetClip replaces the content clip here. oldClip restores it after the
						// borders are drawn.
						g.SetClip(r);
					}
					else
					{
						if (this.alignment == eTabStripAlignment.Right)
							g.SetClip(new Rectangle(rectTab.X + 1, rectTab.Y + 1, rectTab.Width + 1, rectTab.Height + 1));
						else
							g.SetClip(new Rectangle(rectTab.X, rectTab.Y, rectTab.Width - 1, rectTab.Height));
					}

					// The system box is excluded after every clip change so tabs never paint under
					// it.
					this.ExcludeSystemBox(g);

					if (c.BackColor2.IsEmpty)
					{
						using (SolidBrush b = new SolidBrush(c.BackColor))
							g.FillPath(b, path);
					}
					else
					{
						// For vertical tabs the gradient angle is turned by -90 for Left and +90
						// for Right.
						using (LinearGradientBrush b = Drawing.GradientBrushFactory.CreateLinearBrush(path.GetBounds(), c.BackColor, c.BackColor2, (this.alignment == eTabStripAlignment.Left ? c.BackColorGradientAngle - 90 : c.BackColorGradientAngle + 90)))
							g.FillPath(b, path);
					}

					path = CreateTabPath(rectTab, 2, alignment, false);

					using (Pen p = new Pen(c.BorderColor, 1))
						g.DrawPath(p, path);
					// Where the tab runs under the navigation box's scroll area, two dashed lines
					// just above the overlap mark the cut. Otherwise, if the tab is partly
					// scrolled above the top edge, the dashed lines go at y=0 and y=1.
					RectangleF pathBounds = path.GetBounds();
					if (navigationBox.ScrollingEnabled == true && IsNavigationBoxVisible() == true && pathBounds.IntersectsWith(this.navigationBox.ScrollArea) == true)
					{
						Region region = new Region(path);

						region.Intersect(this.navigationBox.ScrollArea);
						RectangleF rf = region.GetBounds(g);
						region.Dispose();

						using (Pen shadowPen = new Pen(c.BorderColor, 1))
						{
							shadowPen.DashPattern = new float[] { 2, 2 };
							g.DrawLine(shadowPen, rf.X, rf.Y - 1, rf.Right, rf.Y - 1);
							g.DrawLine(shadowPen, rf.X + 2, rf.Y - 2, rf.Right, rf.Y - 2);
						}
					}
					else if (pathBounds.Y < -1 && pathBounds.Bottom > 0)
					{
						RectangleF rt = path.GetBounds();
						using (Pen shadowPen = new Pen(c.BorderColor, 1))
						{
							shadowPen.DashPattern = new float[] { 2, 2 };
							g.DrawLine(shadowPen, rt.X, 0, rt.Right, 0);
							g.DrawLine(shadowPen, rt.X + 2, 1, rt.Right, 1);
						}
					}

					// A copy moved one pixel inward, with a radius of 1, gives the inner highlight
					// outline.
					Rectangle rectTab2 = rectTab;
					if (alignment == eTabStripAlignment.Right)
					{
						rectTab2.Offset(-1, 0);
						rectTab2.Height -= 1;
					}
					else
					{
						rectTab2.Offset(1, 0);
						rectTab2.Height -= 1;
						rectTab2.Y += 1;
					}

					path = CreateTabPath(rectTab2, 1, alignment, false);

					using (Pen p = new Pen(c.LightBorderColor, 1))
						g.DrawPath(p, path);

					// The dark border is clipped to a 2 px band: the bottom edge for Right tabs,
					// and the top edge (less 2 px of width) otherwise.
					if (c.DarkBorderColor.IsEmpty == false)
					{
						RectangleF darkSide = path.GetBounds();

						if (alignment == eTabStripAlignment.Right)
						{
							darkSide.Y = darkSide.Bottom - 1;
							darkSide.Height = 2;
						}
						else
						{
							darkSide.Height = 2;
							darkSide.Width -= 2;
						}

						g.SetClip(darkSide);
						ExcludeSystemBox(g);

						using (Pen p = new Pen(c.DarkBorderColor, 1))
							g.DrawPath(p, path);
					}

					g.SetClip(oldClip, CombineMode.Replace);

					// The rectangle first moves down 3 px. DrawCloseButton then shrinks it by ref
					// and returns the button bounds, which are stored on the item.
					if (closeButtonsEnabled == true && item.CloseButtonVisible == true)
					{
						rectTab.Y += 3;
						rectTab.Height -= 3;
						item.CloseButtonBounds = DrawCloseButton(g, true, item.MouseOver, (item == closeButtonTab || item == SelectedTab), ref rectTab);
					}
					else
					{
						item.CloseButtonBounds = Rectangle.Empty;
					}

					Image img = item.GetImage();

					Icon icn = item.Icon;

					// An icon takes precedence over an image. The icon is drawn only if it fits
					// wholly inside the content rectangle, while the image is drawn unchecked.
					// Either one then shifts the text area down by its height plus 2.
					if (icn != null)
					{
						Rectangle rect = new Rectangle(rectTab.X + (rectTab.Width - item.GetIconSize().Width) / 2, rectTab.Y + 6, item.GetIconSize().Width, item.GetIconSize().Height);
						if (contentRect.Contains(rect))
							g.DrawIcon(icn, rect);

						rectTab.Y = rectTab.Y + (item.GetIconSize().Height + 2);
						rectTab.Height = rectTab.Height - (item.GetIconSize().Height + 2);
					}
					else if (img != null)
					{
						g.DrawImage(img, rectTab.X + (rectTab.Width - img.Width) / 2, rectTab.Y + 6, img.Width, img.Height);
						rectTab.Y += img.Height + 2;
						rectTab.Height -= img.Height + 2;
					}

					// Inflate(0, -1) takes 2 px off the height, and 4 more px are removed. OneNote
					// style also moves the text down 3 px.
					rectTab.Inflate(0, -1);
					rectTab.Height -= 4;

					if (this.tabStyle == eTabStripStyle.OneNote)
						rectTab.Y += 3;

					// After a 90 degree rotation, the rotated rectangle (Top, -Right, Height,
					// Width) covers the tab in device space. For example, tab (2,30,20,60) gives
					// (30,-22,60,20), which lands on x 2..22 and y 30..90.
					g.RotateTransform(90f);

					if (this.hideUnselectedText == false || item == this.hotTab)
					{
						Font f = Font;

						if (item == selectedTab)
						{
							if (selectedFont != null)
								f = selectedFont;
						}

						if (item == selectedTab)
						{
							Rectangle rect = new Rectangle(rectTab.Top, -rectTab.Right, rectTab.Height, rectTab.Width);
							// rect.Height equals the tab's width here, so text appears only when
							// the tab is wider than minTextWidth.
							if (rect.Height > minTextWidth)
							{
								TextDrawingHelper.DrawStringText(g, item.Text, f, c.TextColor, rect, tabTextFormat);
							}

							if (showFocusRect == true && Focused == true && item == hotTab)
								ControlPaint.DrawFocusRectangle(g, ShrinkBounds(rect));
						}
						else
						{
							Rectangle rect = new Rectangle(rectTab.Top, -rectTab.Right, rectTab.Height, rectTab.Width);
							if (rect.Height > minTextWidth)
							{
								TextDrawingHelper.DrawStringText(g, item.Text, f, c.TextColor, rect, tabTextFormat);
							}

							if (showFocusRect == true && Focused == true && item == hotTab)
								ControlPaint.DrawFocusRectangle(g, ShrinkBounds(rect));
						}
					}

					// The rotation is cleared before the separator line, which is drawn in normal
					// coordinates.
					g.ResetTransform();

					// Selected Tab has to connect to background...
					if (item != selectedTab)
					{
						g.DrawLine(new Pen(colorScheme.TabItemSeparator, 1), item.DisplayRectangle.X + 1, item.DisplayRectangle.Bottom, item.DisplayRectangle.Right - 4, item.DisplayRectangle.Bottom);
						if (colorScheme.TabItemSeparatorShade.IsEmpty == false)
							g.DrawLine(new Pen(colorScheme.TabItemSeparatorShade, 1), item.DisplayRectangle.X + 1 + 1, item.DisplayRectangle.Bottom + 1, item.DisplayRectangle.Right - 4 + 1, item.DisplayRectangle.Bottom + 1);
					}
				}
				else
				{
					// Horizontal tabs: lastPos tracks the Y of the current row, so a tab on a new
					// row counts as first again.
					if (lastPos == -1)
						lastPos = item.DisplayRectangle.Y;

					if (lastPos != item.DisplayRectangle.Y)
					{
						lastPos = item.DisplayRectangle.Y;
						first = true;
					}

					GraphicsPath path = CreateTabPath(rectTab, 2, alignment, true);

					Region oldClip = g.Clip;

					// The first tab of a row and the hot tab are clipped to include the slanted
					// leading edge, plus one pixel. For example, X=100, W=80, H=20 gives a clip of
					// X=80, W=101, H=21.
					if (first == true || item == this.hotTab)
					{
						Rectangle r = rectTab;
						r.Width += r.Height;
						r.X -= r.Height;

						r.Width += 1;
						r.Height += 1;

						if (alignment == eTabStripAlignment.Bottom && first == true && item != this.hotTab)
							r.Y += 1;

						g.SetClip(r, CombineMode.Replace);
					}
					else
					{
						// Other tabs are clipped to their own rectangle starting one pixel in, so
						// the slant does not cover the tab to their left.
						if (this.alignment == eTabStripAlignment.Top)
							g.SetClip(new Rectangle(rectTab.X + 1, rectTab.Y, rectTab.Width + 1, rectTab.Height), CombineMode.Replace);
						else
							g.SetClip(new Rectangle(rectTab.X + 1, rectTab.Y + 1, rectTab.Width + 1, rectTab.Height + 1), CombineMode.Replace);
					}

					this.ExcludeSystemBox(g);

					if (c.BackColor2.IsEmpty)
					{
						using (SolidBrush b = new SolidBrush(c.BackColor))
							g.FillPath(b, path);
					}
					else
					{
						// The gradient angle is negated for Bottom tabs so it mirrors the Top
						// look.
						using (LinearGradientBrush b = Drawing.GradientBrushFactory.CreateLinearBrush(path.GetBounds(), c.BackColor, c.BackColor2, (this.alignment == eTabStripAlignment.Top ? c.BackColorGradientAngle : -c.BackColorGradientAngle)))
							g.FillPath(b, path);
					}

					path = CreateTabPath(rectTab, 2, alignment, false);

					using (Pen p = new Pen(c.BorderColor, 1))
						g.DrawPath(p, path);
					RectangleF pathBounds1 = path.GetBounds();
					// Where the tab runs under the scroll area, dashed vertical lines just left of
					// the overlap mark the cut. A tab scrolled past the left edge gets them at x=0
					// and x=1 instead.
					if (navigationBox.ScrollingEnabled == true && IsNavigationBoxVisible() == true && pathBounds1.IntersectsWith(this.navigationBox.ScrollArea) == true)
					{
						Region region = new Region(path);

						region.Intersect(navigationBox.ScrollArea);
						RectangleF rf = region.GetBounds(g);
						region.Dispose();

						using (Pen shadowPen = new Pen(c.BorderColor, 1))
						{
							shadowPen.DashPattern = new float[] { 2, 2 };
							g.DrawLine(shadowPen, rf.X - 1, rf.Y, rf.X - 1, rf.Bottom);
							g.DrawLine(shadowPen, rf.X - 2, rf.Y + 2, rf.X - 2, rf.Bottom);
						}
					}
					else if (pathBounds1.X < -1 && pathBounds1.Right > 0)
					{
						RectangleF rt = path.GetBounds();
						using (Pen shadowPen = new Pen(c.BorderColor, 1))
						{
							shadowPen.DashPattern = new float[] { 2, 2 };
							g.DrawLine(shadowPen, 0, rt.Y, 0, rt.Bottom);
							g.DrawLine(shadowPen, 1, rt.Y + 2, 1, rt.Bottom);
						}
					}

					// The net move is 1 px down for Top or 1 px up for Bottom, with 1 px less
					// width. This gives the inner highlight outline.
					Rectangle rectTab2 = rectTab;
					if (alignment == eTabStripAlignment.Top)
					{
						rectTab2.Offset(1, 1);
						rectTab2.X -= 1;
						rectTab2.Width -= 1;
					}
					else
					{
						rectTab2.Offset(1, -1);
						rectTab2.X -= 1;
						rectTab2.Width -= 1;
					}

					path = CreateTabPath(rectTab2, 1, alignment, false);

					// The light outline is clipped to its path bounds less the bottom pixel,
					// intersected with the current clip. The saved clone then restores the clip.
					if (c.LightBorderColor.IsEmpty == false)
					{
						RectangleF rectLight = path.GetBounds();
						rectLight.Height -= 1;

						Region clip = g.Clip.Clone();
						g.SetClip(rectLight, CombineMode.Intersect);

						using (Pen p = new Pen(c.LightBorderColor, 1))
							g.DrawPath(p, path);

						g.SetClip(clip, CombineMode.Replace);
					}

					// The dark border is limited to a 2 px strip at the right edge of the inner
					// path. The clip is first reset to oldClip and then intersected with that
					// strip.
					if (c.DarkBorderColor.IsEmpty == false)
					{
						RectangleF darkSide = path.GetBounds();
						darkSide.X = darkSide.Right - 1;
						darkSide.Width = 2;
						darkSide.Height -= 1;

						g.SetClip(oldClip, CombineMode.Replace);
						g.SetClip(darkSide, CombineMode.Intersect);

						using (Pen p = new Pen(c.DarkBorderColor, 1))
							g.DrawPath(p, path);
					}

					g.SetClip(oldClip, CombineMode.Replace);

					// Content inside horizontal tabs is moved down 1 px.
					rectTab.Offset(0, 1);

					if (closeButtonsEnabled == true && item.CloseButtonVisible == true)
					{
						item.CloseButtonBounds = DrawCloseButton(g, false, item.MouseOver, (item == closeButtonTab || item == SelectedTab), ref rectTab);
					}
					else
					{
						item.CloseButtonBounds = Rectangle.Empty;
					}

					Image img = item.GetImage();

					Icon icn = item.Icon;

					if (icn != null)
					{
						// The icon sits a third of the tab height in from the left, 2 px less for
						// Top, and is centred vertically. For example, a height of 21 gives an
						// offset of 7, or 5 for Top.
						Rectangle rect = new Rectangle(rectTab.X + (rectTab.Height / 3) + (alignment == eTabStripAlignment.Top ? -2 : 0), rectTab.Y + (rectTab.Height - item.GetIconSize().Height) / 2, item.GetIconSize().Width, item.GetIconSize().Height);
						if (contentRect.Contains(rect))
							g.DrawIcon(icn, rect);

						rectTab.X = rectTab.X + (item.GetIconSize().Width + 2);
						rectTab.Width = rectTab.Width - (item.GetIconSize().Width + 2);
					}
					else if (img != null)
					{
						g.DrawImage(img, rectTab.X + (rectTab.Height / 3) + (alignment == eTabStripAlignment.Top ? -2 : 0), rectTab.Y + (rectTab.Height - img.Height) / 2, img.Width, img.Height);
						rectTab.X += img.Width + 2;
						rectTab.Width -= img.Width + 2;
					}

					// 2 px of height and 4 px of width are removed. OneNote style also moves the
					// text right 3 px.
					rectTab.Inflate(0, -1);
					rectTab.Width -= 4;

					if (this.tabStyle == eTabStripStyle.OneNote)
						rectTab.X += 3;

					if (this.hideUnselectedText == false || item == this.hotTab)
					{
						Font f = Font;
						if (item == selectedTab && selectedFont != null)
							f = selectedFont;

						if (item == selectedTab)
						{
							// Text is drawn only when the remaining width exceeds minTextWidth.
							if (rectTab.Width > minTextWidth)
							{
								TextDrawingHelper.DrawText(g, item.Text, f, c.TextColor, rectTab, tabTextFormat);
							}

							if (showFocusRect == true && Focused == true && item == hotTab)
								ControlPaint.DrawFocusRectangle(g, ShrinkBounds(rectTab));
						}
						else
						{
							if (rectTab.Width > minTextWidth)
							{
								TextDrawingHelper.DrawText(g, item.Text, f, c.TextColor, rectTab, tabTextFormat);
							}

							if (showFocusRect == true && Focused == true && item == hotTab)
								ControlPaint.DrawFocusRectangle(g, ShrinkBounds(rectTab));
						}
					}
				}

				// RenderTabStrip is raised after the default drawing of each tab that was not
				// skipped or cancelled.
				if (HasRenderTabStripListeners())
				{
					RenderTabItemEventArgs rte = new RenderTabItemEventArgs(item, g);
					this.OnRenderTabStrip(rte);
				}

				// Only the first tab drawn in each row or column keeps first set to true.
				first = false;
			}

			// The clip is cleared so the navigation box paints over the whole strip.
			g.ResetClip();

			if (this.IsNavigationBoxVisible() == true && this.navigationBox.ScrollingEnabled == true)
				this.navigationBox.Paint(g);
		}

		/// <summary>
		/// Renders close button and returns its bounds.
		/// </summary>
		/// <param name="g">Graphics object close buttons are rendered on.</param>
		/// <param name="vertical">Specifies whether tabs are rendered in vertical orientation.</param>
		/// <param name="mouseOver">Specifies whether mouse is over close button.</param>
		/// <param name="tabMouseOver">Specifies whether the close button is rendered for the tab.</param>
		/// <param name="tabBounds">Tab bounds including close button, close button will rendered in that bounds. This parameter receives tab bounds it value minus area taken by close button.</param>
		/// <returns>Close button bounds.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Decided to leave the code in single method without breaking it down. Less hassle when porting code.")]
		private Rectangle DrawCloseButton(Graphics g, bool vertical, bool mouseOver, bool tabMouseOver, ref Rectangle tabBounds)
		{
			Size closeButtonSize = this.closeButtonSize;

			// When closeButtonPosition is Left, the button goes at the start edge with a 2 px gap:
			// the top for vertical tabs and the left for horizontal tabs. Otherwise it goes at the
			// end edge with a 4 px gap.
			bool closeButtonAtBottom = closeButtonPosition == eTabCloseButtonPosition.Left;
			int freeSpace = (closeButtonAtBottom == true ? 2 : 4);

			Rectangle rectClose = Rectangle.Empty;

			// For example, a horizontal end-placed button with tabBounds (100,0,80,20) and size
			// 11x11 gets rectClose (165,4,11,11), and tabBounds.Width drops to 65.
			if (closeButtonAtBottom == true)
			{
				if (vertical == true)
					rectClose = new Rectangle(tabBounds.X + (tabBounds.Width - closeButtonSize.Width) / 2, tabBounds.Y + freeSpace, closeButtonSize.Width, closeButtonSize.Height);
				else
					rectClose = new Rectangle(tabBounds.X + freeSpace, tabBounds.Y + (tabBounds.Height - closeButtonSize.Height) / 2, closeButtonSize.Width, closeButtonSize.Height);
			}
			else
			{
				if (vertical == true)
					rectClose = new Rectangle(tabBounds.X + (tabBounds.Width - closeButtonSize.Width) / 2, tabBounds.Bottom - freeSpace - closeButtonSize.Height, closeButtonSize.Width, closeButtonSize.Height);
				else
					rectClose = new Rectangle(tabBounds.Right - freeSpace - closeButtonSize.Width, tabBounds.Y + (tabBounds.Height - closeButtonSize.Height) / 2, closeButtonSize.Width, closeButtonSize.Height);
			}

			// The button is painted only when tabMouseOver or closeButtonHidden is set. Its space
			// is still taken from the tab, and its bounds are returned either way.
			if (tabMouseOver == true || closeButtonHidden == true)
				ButtonRenderers.TabItemRenderer.PaintCloseButton(g, rectClose, mouseOver, this);

			// The size plus the gap is taken off the tab. A start-placed button also moves the
			// remaining area's origin past it.
			if (vertical == true)
			{
				if (closeButtonAtBottom == true)
					tabBounds.Y += rectClose.Height + freeSpace;
				tabBounds.Height -= rectClose.Height + freeSpace;
			}
			else
			{
				if (closeButtonAtBottom == true)
					tabBounds.X += rectClose.Width + freeSpace;
				tabBounds.Width -= rectClose.Width + freeSpace;
			}

			return rectClose;
		}
		#endregion
	}
}
