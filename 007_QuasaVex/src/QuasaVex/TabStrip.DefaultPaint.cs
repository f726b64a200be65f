/*
 * Paints the tab strip: the strip background and border, a band or edge lines that join the strip
 * to the selected tab's page, then every visible tab, then the navigation box. A working rectangle
 * starts as DisplayRectangle and is trimmed for the alignment and for the navigation box's space.
 * It then becomes the clip for drawing tabs, and a copy of it decides whether icons are drawn.
 * Tabs on Left and Right strips are drawn with text rotated by 90 degrees; Top and Bottom tabs get
 * upright text. Render listeners can cancel a tab's default painting before it starts and are told
 * after each tab that gets painted. GetContentBounds applies fixed per-alignment insets to a
 * rectangle.
 */
using System;
using QuasaVex.Design;
using System.Drawing;
using System.Drawing.Design;
using QuasaVex;
using System.Windows.Forms;
using System.Drawing.Text;
using Runtime;
namespace QuasaVex
{
    /// <summary>
    /// Implements a tabstrip control. This control is used inside the TabControl.
    /// </summary>
    public partial class TabStrip : Control
    {
    /// <summary>
    /// The order of steps matters: background, then the band, then the tabs inside a clip, and the
    /// clip is reset before the navigation box so its buttons are not cut away by the tab area.
    /// </summary>
    private void PaintStrip(Graphics b)
    {
        TabColorScheme colorScheme = this.colorScheme;
        // A gradient is used only when a second colour exists and the control has a positive size,
        // so no gradient brush is built over an empty area. The gradient fills ClientRectangle,
        // while the solid fill covers only DisplayRectangle.
        if ( colorScheme.TabBackground2.IsEmpty == false && this.Height > 0 && this.Width > 0 )
        {
            using(Brush brush = Drawing.GradientBrushFactory.CreateLinearBrush(this.ClientRectangle, colorScheme.TabBackground, colorScheme.TabBackground2, colorScheme.TabBackgroundGradientAngle) )
            {                
                b.FillRectangle(brush, ClientRectangle);
            }
        }
        else
        {
            using(Brush brush = new SolidBrush(colorScheme.TabBackground))
            {
                b.FillRectangle(brush, DisplayRectangle);
            }
        }

        if ( colorScheme.TabBorder.IsEmpty == false )
        {
            using(Pen p = new Pen(colorScheme.TabBorder, 1))
            {
                // Width and height are reduced by one because a one-pixel pen draws one pixel past
                // the rectangle's right and bottom, which would push those edges outside the
                // control.
                b.DrawRectangle(p, new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height-1));
            }
        }
        Rectangle r = DisplayRectangle;
        // Only Top and Bottom change r here. For Top, a DisplayRectangle with Y=0 and Height=25
        // becomes Y=1 and Height=22, so r.Bottom is 23 and the band below the tabs begins there.
        // Left, Right and other values leave r unchanged.
        switch( this.alignment )
        {
            case eTabStripAlignment.Bottom:
                r.Height -= 3;
                break;
            case eTabStripAlignment.Top:
                r.Y += 1;
                r.Height -= 3;
                break;
        }

        TabItem selectedTab = this.SelectedTab;
        // One format serves every tab: a single centered line that is cut with an ellipsis when it
        // does not fit.
        eTextFormat format = eTextFormat.EndEllipsis | eTextFormat.HorizontalCenter | eTextFormat.SingleLine  | eTextFormat.VerticalCenter;

        // 1 when the strip border was drawn, 0 otherwise, so the band and its light line start
        // inside the border rather than over it.
        int borderX = colorScheme.TabBorder.IsEmpty ? 0 : 1;

        switch (this.alignment)
		{
			// Top: the band lies between r.Bottom and the control's bottom. Inside a TabControl
			// only its two side edges are drawn, in the selected border colour. Standing alone,
			// the band is filled with the selected tab's background, using the second colour when
			// one is set.
			case eTabStripAlignment.Top:
				if(this.Parent is TabControl)
				{
					using(Pen pen = new Pen(colorScheme.TabItemSelectedBorder, 1))
					{
						b.DrawLine(pen, r.X, r.Bottom, r.X, this.ClientRectangle.Bottom);
						b.DrawLine(pen, r.Right - 1, r.Bottom, r.Right - 1, this.ClientRectangle.Bottom);
					}
				}
				else
				{
					using(SolidBrush brush = new SolidBrush(colorScheme.TabItemSelectedBackground2.IsEmpty ? colorScheme.TabItemSelectedBackground : colorScheme.TabItemSelectedBackground2))
					{
						b.FillRectangle(brush, r.X + borderX, r.Bottom, r.Width - borderX * 2, Height - r.Bottom);
					}
				}

				using(Pen pen = new Pen(colorScheme.TabItemSelectedBorderLight, 1))
				{
					// The light line along r.Bottom separates the tabs from the band. Inflate(-4,
					// 0) then pulls both side edges in by 4 pixels, so tabs are clipped away from
					// the strip's corners.
					b.DrawLine(pen, r.X + borderX, r.Bottom, r.Right - 1 - borderX, r.Bottom);
				}
				r.Inflate(-4, 0);
				break;

            // Left: only a light vertical line at r.Right-1 marks the page side, and r shrinks by
            // 4 pixels at the top and bottom.
            case eTabStripAlignment.Left:
                using(Pen pen = new Pen(colorScheme.TabItemSelectedBorderLight, 1))
                {
                    b.DrawLine( pen, r.Right-1, r.Y + borderX, r.Right - 1, r.Bottom - borderX);
                }
                r.Inflate( 0, -4);
                break;
            // Right mirrors Left, with the light line at r.X.
            case eTabStripAlignment.Right:
                using (Pen pen = new Pen(colorScheme.TabItemSelectedBorderLight, 1))
                {
                    b.DrawLine(pen, r.X, r.Y + borderX, r.X, r.Bottom - borderX);
                }
                r.Inflate( 0, -4);
                break;
            // Bottom, and any other alignment value, lands here. The band runs from y=0 down to
            // r.Y above the tabs, and the light line sits at r.Y.
            default:
				if(this.Parent is TabControl)
				{
					using(Pen pen = new Pen(colorScheme.TabItemSelectedBorder, 1))
					{
						b.DrawLine(pen, r.X, r.Y, r.X, 0);
						b.DrawLine(pen, r.Right - 1, r.Y, r.Right - 1, 0);
					}
				}
				else
				{
					using(SolidBrush brush = new SolidBrush(colorScheme.TabItemSelectedBackground))
					{
						b.FillRectangle(brush, r.X, 0, r.Width, r.Y);
					}
				}

				using(Pen pen = new Pen(colorScheme.TabItemSelectedBorderLight, 1))
				{
					b.DrawLine(pen, r.X, r.Y, r.Right, r.Y);
				}
				r.Inflate(-4, 0);
				break;
        }

        // Space for the navigation box is taken off the tab area. Vertical strips lose height and
        // horizontal strips lose width. ScrollArea's size is used when it is positive, otherwise
        // ButtonAreaSize. With r.Width=300 and ScrollArea.Width=40, r.Width becomes 260.
        if ( this.IsNavigationBoxVisible() && this.navigationBox.ScrollingEnabled )
        {
            if ( this.alignment == eTabStripAlignment.Right || this.alignment == eTabStripAlignment.Left )
            {
                if ( this.navigationBox.ScrollArea.Height > 0 )
                {
                    r.Height -= this.navigationBox.ScrollArea.Height;
                }
                else
                {
                    r.Height -= this.navigationBox.ButtonAreaSize;
                }
            }
            else
            {
                if ( this.navigationBox.ScrollArea.Width > 0 )
                {
                    r.Width -= this.navigationBox.ScrollArea.Width;
                }
                else
                {
                    r.Width -= this.navigationBox.ButtonAreaSize;
                }

                // In right-to-left layout the tab area also moves right by ButtonAreaSize, which
                // leaves the navigation box space on the left.
                if ( this.IsRightToLeft() )
                    r.X += this.navigationBox.ButtonAreaSize;
            }
        }

        // PaintTabStrip draws before any tab, so the tabs are painted over whatever it produces.
        if ( this.drawsBackground )
            this.PaintTabStrip( b, AdjustDisplayRectangle( this.DisplayRectangle, false, false ) );

        // Adding one row puts the former r.Bottom row, where the light line lies, inside the clip.
        // The selected tab's fill, which is one pixel taller than its bounds, can then cover that
        // line.
        if ( this.alignment == eTabStripAlignment.Top )
           r.Height += 1;

        // now draw all tabs
        Rectangle cr = r;
        // The clip keeps tabs scrolled past the navigation box or the 4-pixel insets from drawing
        // outside r. cr holds the same rectangle for the icon containment tests below.
        b.SetClip(r);
        foreach( TabItem ti in this.tabs )
        {
            // Hidden tabs and tabs wholly outside the clip area are skipped, so no colours are
            // looked up and no events are raised for them.
            if ( !ti.Visible || !r.IntersectsWith(ti.DisplayRectangle) )
                continue;

            // When a listener sets Cancel, the default painting is skipped, and so is the
            // after-paint event for that tab.
            if ( this.HasRenderTabItemListeners() )
            {
                RenderTabItemEventArgs rte = new RenderTabItemEventArgs(ti, b);
                this.OnRenderTabItem(rte);
                if (rte.Cancel)
                    continue;
            }

            Rectangle bounds = ti.DisplayRectangle;

            // Colours are looked up per tab, which lets selected, hot or custom tabs differ. Empty
            // colours below mean that part is not drawn.
            TabColors tabColors = this.GetTabColors(ti);

            // Vertical strips: the tab shape is drawn in device coordinates, and only the caption
            // is drawn under a rotation.
            if ( this.alignment == eTabStripAlignment.Left || this.alignment == eTabStripAlignment.Right )
            {
                // Casting to object forces a reference comparison, so any == operator that TabItem
                // might define is not used.
                if((object)ti == (object)selectedTab)
                {
                    if(this.alignment == eTabStripAlignment.Left)
                    {
                        // Selected tab on a Left strip: light lines on the top and left edges and
                        // a dark line along the bottom, with no edge on the page side so the tab
                        // blends into the page.
                        if(tabColors.BackColor2.IsEmpty)
                        {
                            // The colour is used as it is: under Mono GetNearestColor gives a
                            // transparent colour, and the fill would not show.
                            using( Brush br = new SolidBrush( tabColors.BackColor))
                            {
                                b.FillRectangle( br, bounds);
                            }
                        }
                        else
                        {
                            using( Brush brush = Drawing.GradientBrushFactory.CreateLinearBrush(bounds, 
                                tabColors.BackColor, tabColors.BackColor2, tabColors.BackColorGradientAngle))
                            {                            
                                b.FillRectangle(brush, bounds);
                            }
                        }

                        using(Pen lightPen = new Pen(tabColors.LightBorderColor, 1))
                        { 
                            b.DrawLine(lightPen, bounds.X, bounds.Y, bounds.Right, bounds.Y); 
                            b.DrawLine(lightPen, bounds.X, bounds.Y, bounds.X, bounds.Bottom);
                        }

                        using(Pen darkPen = new Pen(tabColors.BorderColor, 1))
                            b.DrawLine(darkPen, bounds.X+1, bounds.Bottom, bounds.Right - 2, bounds.Bottom);
                    }
                    else
                    {
                        // Selected tab on a Right strip: the fill is one pixel taller than bounds.
                        // The light lines go on the top and right edges, and the dark bottom line
                        // stops at Right-3.
                        if(tabColors.BackColor2.IsEmpty)
                        {
                            using( Brush br = new SolidBrush( tabColors.BackColor))
                            {
                                b.FillRectangle( br, bounds.X, bounds.Y, bounds.Width, bounds.Height+1);
                            }
                        }
                        else
                        {
                            using( Brush brush = Drawing.GradientBrushFactory.CreateLinearBrush( new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height+1), 
                                tabColors.BackColor, tabColors.BackColor2, tabColors.BackColorGradientAngle))
                            {                            
                                b.FillRectangle(brush, bounds.X, bounds.Y, bounds.Width, bounds.Height+1);
                            }
                        }
                        using(Pen lightPen = new Pen(tabColors.LightBorderColor, 1))
                        {
                            b.DrawLine(lightPen, bounds.X, bounds.Y, bounds.Right, bounds.Y); 
                            b.DrawLine(lightPen, bounds.Right - 1, bounds.Y, bounds.Right - 1, bounds.Bottom);
                        }

                        using(Pen darkPen = new Pen(tabColors.BorderColor, 1))
                            b.DrawLine(darkPen, bounds.X, bounds.Bottom, bounds.Right - 3, bounds.Bottom);
                    }
                }
                else
                {
					// Unselected tabs draw each part only when its colour is set. A Left tab gets
					// light top and left edges and dark bottom and right edges; a Right tab gets
					// light top and right edges and dark left and bottom edges.
					if(tabColors.BackColor.IsEmpty == false)
					{
						if(tabColors.BackColor2.IsEmpty == false)
						{
							using( Brush brush = Drawing.GradientBrushFactory.CreateLinearBrush(bounds, 
								tabColors.BackColor, tabColors.BackColor2, tabColors.BackColorGradientAngle))
							{							
								b.FillRectangle(brush, bounds);
							}		
						}
						else
						{
							using(Brush brush = new SolidBrush(tabColors.BackColor))
							{
								b.FillRectangle(brush, bounds);
							}
						}
					}

					if(tabColors.LightBorderColor.IsEmpty == false)
					{
                        if (this.alignment == eTabStripAlignment.Left)
                        {
                            using (Pen lightPen = new Pen(tabColors.LightBorderColor, 1))
                            {
                                b.DrawLine(lightPen, bounds.X, bounds.Y, bounds.Right, bounds.Y);
                                b.DrawLine(lightPen, bounds.X, bounds.Y, bounds.X, bounds.Bottom);
                            }
                        }
                        else
                        {
                            using (Pen lightPen = new Pen(tabColors.LightBorderColor, 1))
                            {
                                b.DrawLine(lightPen, bounds.X, bounds.Y, bounds.Right, bounds.Y);
                                b.DrawLine(lightPen, bounds.Right - 1, bounds.Y, bounds.Right - 1, bounds.Bottom);
                            }
                        }
					}
					if (tabColors.BorderColor.IsEmpty == false)
					{
                        if (this.alignment == eTabStripAlignment.Left)
                        {
                            using (Pen darkPen = new Pen(tabColors.BorderColor, 1))
                            {
                                b.DrawLine(darkPen, bounds.X + 1, bounds.Bottom, bounds.Right - 2, bounds.Bottom);
                                b.DrawLine(darkPen, bounds.Right - 1, bounds.Bottom, bounds.Right - 1, bounds.Y + 1);
                            }
                        }
                        else
                        {
                            using (Pen darkPen = new Pen(tabColors.BorderColor, 1))
                            {
                                b.DrawLine(darkPen, bounds.X, bounds.Y + 1, bounds.X, bounds.Bottom);
                                b.DrawLine(darkPen, bounds.X + 1, bounds.Bottom, bounds.Right - 2, bounds.Bottom);
                            }
                        }
					}
                }

                // bounds is passed by ref, so the icon and caption layout below uses whatever
                // space DrawCloseButton leaves. The true argument selects vertical layout. Tabs
                // without a close button get Rectangle.Empty as their stored close bounds.
                if (this.closeButtonsEnabled && ti.CloseButtonVisible) 
                    ti.CloseButtonBounds = this.DrawCloseButton(b, true, ti.CloseButtonMouseOver, (ti == this.closeButtonTab || ti == this.SelectedTab), ref bounds);
                else
                    ti.CloseButtonBounds = Rectangle.Empty;

                Image tabImage = ti.GetImage();
                System.Drawing.Icon tabIcon = ti.Icon;
                // An icon or image is shown only if its width plus 4 fits within the tab's width.
                // When a tab has both, the icon wins.
                if ((tabImage != null && tabImage.Width + 4 <= bounds.Width) ||
                    (tabIcon != null && ti.GetIconSize().Width + 4 <= bounds.Width))
                {
                    if (tabIcon != null)
                    {
                        // The icon is centered across the tab's width and sits 4 pixels below its
                        // top.
                        Rectangle iconRect = new Rectangle(bounds.X + (bounds.Width - ti.GetIconSize().Width) / 2, bounds.Y + 4, ti.GetIconSize().Width, ti.GetIconSize().Height);

                        // The icon is drawn only when it lies wholly inside the clip rectangle, so
                        // a partly scrolled tab shows no cut-off icon.
                        if (cr.Contains(iconRect))
                        {
                            b.DrawIcon(tabIcon, iconRect);
                        }

                        // modify bounds for the caption
                        bounds.Y = bounds.Y + (ti.GetIconSize().Height + 2);
                        // The caption moves below the icon, plus a 2-pixel gap. With a 16x16 icon
                        // and bounds Y=10, H=80, this gives Y=28, H=62. The next three steps then
                        // give Y=29, H=60, then H=56, then Y=32.
                        bounds.Height = bounds.Height - (ti.GetIconSize().Height + 2);
                    }
                    else
                    {
                        if (tabImage != null)
                        {
                            b.DrawImage(tabImage, bounds.X + (bounds.Width - tabImage.Width) / 2, bounds.Y + 4, tabImage.Width, tabImage.Height);

                            // modify bounds for the caption
                            bounds.Y += tabImage.Height + 2;
                            bounds.Height -= tabImage.Height + 2;
                        }
                    }
                    bounds.Inflate(0, -1);
                    bounds.Height -= 4;
                    bounds.Y += 3;
                }
                else
                {
                    // With no icon or image, the caption only moves 2 pixels down from the tab's
                    // top.
                    bounds.Y += 2;
                    bounds.Height -= 2;
                }

                // A clockwise 90-degree turn maps a world point (x, y) to device (-y, x).
                // newRect's corners (bounds.Top, -bounds.Right) and (bounds.Top+Height,
                // -bounds.Right+Width) therefore land on (bounds.Right, bounds.Top) and (bounds.X,
                // bounds.Bottom), which is exactly bounds, with the text running downward.
                b.RotateTransform( 90 );

                // When hideUnselectedText is set, only the hot tab gets a caption and a focus
                // rectangle.
                if ( this.hideUnselectedText == false || ti == this.hotTab)
                {
                    Font tabFont = this.Font;
                    // selectedFont, when set, overrides the control font for the selected tab
                    // only.
                    if((object)ti == (object)selectedTab && this.selectedFont != null)
                        tabFont = this.selectedFont;

                    Rectangle newRect = new Rectangle(bounds.Top, -bounds.Right, bounds.Height, bounds.Width);

                    // newRect.Height equals bounds.Width, so here the tab's thickness is compared
                    // with minTextWidth.
                    if ( newRect.Height > this.minTextWidth )
                        TextDrawingHelper.DrawStringText(b, ti.Text, tabFont, tabColors.TextColor, newRect, format);

                    // draw focus rect
                    if ( this.showFocusRect && this.Focused && ti == this.hotTab )
                    {
                        // The focus rectangle is drawn while the rotation is still active, so it
                        // lands on the same area as the rotated caption.
                        ControlPaint.DrawFocusRectangle(b, this.ShrinkBounds(newRect));
                    }
                }
                // The transform is reset to identity before the separator, which also discards any
                // transform the Graphics held before this method ran.
                b.ResetTransform();
                if((object)ti != (object)selectedTab)
                {
                    // Unselected tabs get a horizontal separator along their bottom edge, from X+1
                    // to Right-4, taken from the unmodified DisplayRectangle. The optional shade
                    // line is offset one pixel right and one pixel down.
                    b.DrawLine(new Pen (colorScheme.TabItemSeparator, 1), 
                        ti.DisplayRectangle.X + 1, 
                        ti.DisplayRectangle.Bottom, 
                        ti.DisplayRectangle.Right-4, 
                        ti.DisplayRectangle.Bottom);
                    
                    if(colorScheme.TabItemSeparatorShade.IsEmpty == false)
                    {
                        b.DrawLine(new Pen (colorScheme.TabItemSeparatorShade, 1), 
                            ti.DisplayRectangle.X + 1 + 1, 
                            ti.DisplayRectangle.Bottom + 1, 
                            ti.DisplayRectangle.Right-4 + 1, 
                            ti.DisplayRectangle.Bottom + 1);                            
                    }
                    
                }
            }
            else
            {
                // Horizontal strips: the tab shape and the upright caption are drawn in device
                // coordinates.
                if((object)ti == (object)selectedTab)
                {
                    // Selected tab on a Bottom strip: light left edge, with dark bottom and right
                    // edges drawn at bounds.Right, one pixel past the filled area.
                    if(this.alignment == eTabStripAlignment.Bottom)
                    {
                        if(tabColors.BackColor2.IsEmpty)
                        {
                            using( Brush br = new SolidBrush( tabColors.BackColor))
                            {
                                b.FillRectangle( br, bounds);
                            }
                        }
                        else
                        {
                            using( Brush brush = Drawing.GradientBrushFactory.CreateLinearBrush(bounds, 
                                tabColors.BackColor, tabColors.BackColor2, tabColors.BackColorGradientAngle))
                            {							
                                b.FillRectangle(brush, bounds);
                            }		
                        }
                        using(Pen lightPen = new Pen(tabColors.LightBorderColor, 1))
                        {						
                            b.DrawLine (lightPen, bounds.X, bounds.Y, bounds.X, bounds.Bottom); 
                        }
                        using(Pen darkPen = new Pen(tabColors.BorderColor, 1))
                        {
                            b.DrawLine (darkPen, bounds.X+1, bounds.Bottom, bounds.Right, bounds.Bottom); 
                            b.DrawLine (darkPen, bounds.Right, bounds.Y, bounds.Right, bounds.Bottom);                        
                        }
                    }
                    else
                    {
                        // Selected tab on a Top strip: the fill is one row taller than bounds, so
                        // it covers the separating light line in the row admitted when the clip
                        // was grown. It has light left and top edges and a dark right edge, with
                        // no bottom edge.
                        if(tabColors.BackColor2.IsEmpty)
                        {
                            using( Brush br = new SolidBrush( tabColors.BackColor))
                            {
                                b.FillRectangle( br, bounds.X, bounds.Y, bounds.Width, bounds.Height+1);
                            }
                        }
                        else
                        {
                            using( Brush brush = Drawing.GradientBrushFactory.CreateLinearBrush( new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height + 1), 
                                tabColors.BackColor, tabColors.BackColor2, tabColors.BackColorGradientAngle))
                            {                            
                                b.FillRectangle(brush, bounds.X, bounds.Y, bounds.Width, bounds.Height + 1);
                            }
                        }
                        using(Pen lightPen = new Pen(tabColors.LightBorderColor, 1))
                        {						
                            b.DrawLine (lightPen, bounds.X, bounds.Y, bounds.X, bounds.Bottom); 
                            b.DrawLine (lightPen, bounds.X, bounds.Y, bounds.Right, bounds.Y); 
                        }
                        using(Pen darkPen = new Pen(tabColors.BorderColor, 1))
                        {
                            b.DrawLine (darkPen, bounds.Right, bounds.Y, bounds.Right, bounds.Bottom);                                             
                        }
                    }
                }
                else
                {
					// Unselected fill is inset one pixel on the left and top and shrunk by one
					// pixel, leaving room for the border lines. Bounds (10,2,60,20) becomes
					// (11,3,59,19). The gradient is still built over the full bounds, so its
					// colours match a full-size tab.
					if(tabColors.BackColor.IsEmpty == false)
					{
                        // decrease size becasue of the border left and right
                        Rectangle lrctngl = bounds;
                        lrctngl.Width -=1;
                        lrctngl.X +=1;
                        lrctngl.Height-=1;
                        lrctngl.Y +=1;	
						if(tabColors.BackColor2.IsEmpty == false)
						{
							using( Brush brush = Drawing.GradientBrushFactory.CreateLinearBrush(bounds, 
								tabColors.BackColor, tabColors.BackColor2, tabColors.BackColorGradientAngle))
							{							
								b.FillRectangle(brush, lrctngl);
							}							
						}
						else
						{
							using(Brush brush = new SolidBrush(tabColors.BackColor))
							{
								b.FillRectangle(brush, lrctngl);
							}
						}
					}

					// Both alignments draw the light lines on the left and top edges; only the
					// drawing order differs.
					if(tabColors.LightBorderColor.IsEmpty == false)
					{
                        if (this.alignment == eTabStripAlignment.Bottom)
                        {
                            using (Pen lightPen = new Pen(tabColors.LightBorderColor, 1))
                            {
                                b.DrawLine(lightPen, bounds.X, bounds.Y, bounds.Right, bounds.Y);
                                b.DrawLine(lightPen, bounds.X, bounds.Y, bounds.X, bounds.Bottom);
                            }
                        }
                        else
                        {
                            using (Pen lightPen = new Pen(tabColors.LightBorderColor, 1))
                            { 
                                b.DrawLine(lightPen, bounds.X, bounds.Y, bounds.X, bounds.Bottom); 
                                b.DrawLine(lightPen, bounds.X, bounds.Y, bounds.Right, bounds.Y); 
                            }
                        }
					}

					if (tabColors.BorderColor.IsEmpty == false)
					{
                        // Bottom puts the dark edges at the bottom and at bounds.Right. Top puts
                        // its dark right edge at Right-1 and also draws a dark bottom line.
                        if (this.alignment == eTabStripAlignment.Bottom)
                        {
                            using (Pen darkPen = new Pen(tabColors.BorderColor, 1))
                            { 
                                b.DrawLine(darkPen, bounds.X + 1, bounds.Bottom, bounds.Right, bounds.Bottom);
                                b.DrawLine(darkPen, bounds.Right, bounds.Y, bounds.Right, bounds.Bottom);
                            }
                        }
                        else
                        {
                            using (Pen darkPen = new Pen(tabColors.BorderColor, 1))
                            {
                                b.DrawLine(darkPen, bounds.Right - 1, bounds.Y, bounds.Right - 1, bounds.Bottom);
                                b.DrawLine(darkPen, bounds.X, bounds.Bottom, bounds.Right, bounds.Bottom);
                            }
                        }
					}
                }

                // On Top strips the content is moved down one pixel to match the one-pixel shift
                // of r.
                if ( this.alignment == eTabStripAlignment.Top )
                {
                    bounds.Offset( 0, 1);
                }

                // As in the vertical branch, DrawCloseButton may shrink bounds before the icon and
                // caption are laid out; false selects horizontal layout.
                if (this.closeButtonsEnabled && ti.CloseButtonVisible) 
                    ti.CloseButtonBounds = this.DrawCloseButton(b, false, ti.CloseButtonMouseOver, (ti == this.closeButtonTab || ti == this.SelectedTab), ref bounds);
                else
                    ti.CloseButtonBounds = Rectangle.Empty;

                Image tabImage = ti.GetImage();
                System.Drawing.Icon tabIcon = ti.Icon;
                // Unlike the vertical branch, this test is strict, so an icon exactly 4 pixels
                // narrower than the tab is not shown.
                if ((tabImage != null && tabImage.Width + 4 < bounds.Width) ||
                    (tabIcon != null && ti.GetIconSize().Width + 4 < bounds.Width) )
                {
                    if ( tabIcon != null )
                    {
                        // The icon sits 4 pixels from the left and is centered vertically.
                        Rectangle iconRect = new Rectangle( bounds.X + 4, bounds.Y + (bounds.Height - ti.GetIconSize().Height) / 2, ti.GetIconSize().Width, ti.GetIconSize().Height );

                        if ( cr.Contains( iconRect ) )
                        {
                            b.DrawIcon( tabIcon, iconRect );
                        }
                        
                        // modify bounds for the caption
                        bounds.X = bounds.X + ( ti.GetIconSize().Width + 2);
                        // The caption moves right past the icon, plus a 2-pixel gap. With a
                        // 16-pixel icon and X=10, W=80, this gives X=28, W=62. The next steps then
                        // give W=58 and X=31, with a one-pixel vertical inset.
                        bounds.Width = bounds.Width - ( ti.GetIconSize().Width + 2);
                    }
                    else
                    {
                        if ( tabImage != null )
                        {
                            b.DrawImage( tabImage, bounds.X + 4, bounds.Y + (bounds.Height - tabImage.Height) / 2, tabImage.Width, tabImage.Height );

                            // modify bounds for the caption
                            bounds.X += tabImage.Width + 2;
                            bounds.Width -= tabImage.Width + 2;
                        }
                    }
                    bounds.Inflate(0, -1);
                    bounds.Width -= 4;
                    bounds.X += 3;
                }
                else
                {
                    // With no icon or image, the caption only moves 2 pixels in from the left.
                    bounds.X += 2;
                    bounds.Width -= 2;
                }
                

                if ( this.hideUnselectedText == false || ti == this.hotTab )
                {
                    Font tabFont = this.Font;
                    if(ti == selectedTab && this.selectedFont != null)
                        tabFont = this.selectedFont;
                    // The caption is skipped when the space left is no wider than minTextWidth,
                    // which avoids a caption that would show little beyond the ellipsis.
                    if ( bounds.Width > this.minTextWidth )
                        TextDrawingHelper.DrawText(b, ti.Text, tabFont, tabColors.TextColor, bounds, format);

                    // draw focus rect
                    if ( this.showFocusRect  && this.Focused && ti == this.hotTab )
                    {
                        ControlPaint.DrawFocusRectangle(b, this.ShrinkBounds(bounds));
                    }
                }

                // Unselected tabs get a vertical separator at their right edge, running from Y+2
                // to Bottom-4. In right-to-left layout it moves 2 pixels left. The optional shade
                // is one pixel right and one pixel down.
                if(ti != selectedTab)
                {
                    Rectangle newSeparatorRect = ti.DisplayRectangle;
                    if(this.IsRightToLeft())
                        newSeparatorRect.Width -=2;

                    using(Pen pen = new Pen(colorScheme.TabItemSeparator, 1))
                        b.DrawLine(pen,
                            newSeparatorRect.Right,
                            newSeparatorRect.Y + 2,
                            newSeparatorRect.Right, 
                            newSeparatorRect.Bottom-4);
                    
                    if(colorScheme.TabItemSeparatorShade.IsEmpty == false)
                    {
                        using(Pen pen = new Pen(colorScheme.TabItemSeparatorShade, 1))
                            b.DrawLine(pen,
                                newSeparatorRect.Right+1,
                                newSeparatorRect.Y + 2 + 1,
                                newSeparatorRect.Right + 1,
                                newSeparatorRect.Bottom-4+1);                            
                    }
                }
                
            }
            
            // Raised after each tab is painted, with the same Graphics, so listeners can draw over
            // the default look. Cancelled tabs do not reach this point.
            if ( this.HasRenderTabStripListeners() )
            {
                RenderTabItemEventArgs rte = new RenderTabItemEventArgs(ti, b);
                this.OnRenderTabStrip(rte);
            }
        }
        // Removing the tab clip before the navigation box matters: ScrollArea lies outside r, so
        // under the old clip nothing of the box would show.
        b.ResetClip();

        if ( this.IsNavigationBoxVisible() && this.navigationBox.ScrollingEnabled )
        {
            b.SetClip(this.navigationBox.ScrollArea);
            this.navigationBox.Paint(b);
            b.ResetClip();
        }
    }

    /// <summary>
    /// Returns bounds with fixed insets for the alignment. Rectangle is a struct, so only the local
    /// copy changes. For Top, (0,0,200,30) becomes (0,1,200,25). Bottom moves down 3, Left moves
    /// right 1 and Right moves right 3, and each of these loses 5 pixels. Any other alignment
    /// returns the rectangle unchanged.
    /// </summary>
    private Rectangle GetContentBounds( Rectangle b)
    {
        switch ( this.alignment )
        {
            case eTabStripAlignment.Bottom:
                b.Y += 3;
                b.Height -= 5;
                break;
            case eTabStripAlignment.Top:
                b.Y += 1;
                b.Height -= 5;
                break;
            case eTabStripAlignment.Left:
                b.Width -= 5;
                b.X += 1;
                break;
            case eTabStripAlignment.Right:
                b.Width -= 5;
                b.X += 3;
                break;
        }
        return b;

    }
    }
}
