/*
 * Paints a bar's caption text, lays out and paints its caption buttons (close, auto-hide pin,
 * customize and task-pane expand), and paints the Office-style bar body. LayoutCaptionButtons
 * places the buttons from the right edge of a caption rectangle passed by reference and narrows it
 * after each one, so the caller is left with the space for the text. For each button part it
 * raises OnPreRender; the handler's bounds replace the computed ones and its Cancel skips only the
 * painting. Button bounds are kept on the shared buttons object (DockedBounds for close,
 * HoverBounds for pin, FloatBounds for customize, arrowBounds for task pane), where the paint and
 * invalidate methods read them later, so layout or PaintOffice must set them before those methods
 * are useful. The Invalidate helpers repaint one button region at once through Update.
 */
#pragma warning disable 1591
using CaptionParts;
using CaptionStates;
namespace QuasaVex {
    public partial class Bar {
        /// <summary>
        /// Raises OnPreRender for the CaptionText part, and a handler that sets Cancel suppresses
        /// drawing; e.Bounds is not read back, so a handler cannot move the text. An explicit
        /// captionTextColor takes priority. Otherwise themed bars use the system WindowText or
        /// ActiveCaptionText depending on IsActive, and other bars use the scheme's caption text
        /// colour with the two overrides below. The rectangle is a by-value copy, so growing its
        /// height does not affect the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PaintCaptionText(ItemPaintArgs pa, System.Drawing.Rectangle rectangle) {
            System.Drawing.Graphics g = pa.Graphics;
            RenderBarEventArgs e = new RenderBarEventArgs(this, g, eBarRenderPart.CaptionText, rectangle);
            this.OnPreRender(e);
            if (e.Cancel) {
                return;
            }
            System.Drawing.Font font = null;
            bool isNewFont = false;
            try {
                // Cloning gives a font owned by this method that can be disposed at the end. If
                // cloning throws, the shared system menu font is used and isNewFont stays false,
                // so that font is never disposed.
                font = this.Font.Clone() as System.Drawing.Font;
                isNewFont = true;
            }
            catch {
                font = System.Windows.Forms.SystemInformation.MenuFont;
            }
            // Text is truncated with an ellipsis, kept to one line and centred vertically.
            eTextFormat sf = eTextFormat.EndEllipsis | eTextFormat.SingleLine | eTextFormat.VerticalCenter;
            if (this.captionTextColor.IsEmpty) {
                if (this.IsThemed) {
                    // Grows the rectangle to at least the font height so the glyphs are not
                    // clipped; a zero or negative width still skips drawing entirely.
                    if (rectangle.Height < font.Height) {
                        rectangle.Height = font.Height;
                    }
                    if (rectangle.Width > 0) {
                        if (!this.IsActive) {
                            Runtime.TextDrawingHelper.DrawText(g, this.Text, font, System.Drawing.SystemColors.WindowText, rectangle, sf);
                        } else {
                            Runtime.TextDrawingHelper.DrawText(g, this.Text, font, System.Drawing.SystemColors.ActiveCaptionText, rectangle, sf);
                        }
                    }
                } else {
                    if (rectangle.Height < font.Height) {
                        rectangle.Height = font.Height;
                    }
                    if (rectangle.Width > 0) {
                        System.Drawing.Color color = pa.Colors.BarCaptionText;
                        // A dotted caption grab handle uses the item text colour, even when the
                        // bar is inactive.
                        if (this.grabHandleStyle == eGrabHandleStyle.CaptionDotted) {
                            color = pa.Colors.ItemText;
                        } else if ((this.Style == eDotNetBarStyle.OfficeXP || this.Style == eDotNetBarStyle.Office2003 || this.Style == eDotNetBarStyle.VS2005 || Drawing.GradientBrushFactory.IsOffice2007Style(this.Style)) && !this.IsActive) {
                            color = pa.Colors.BarCaptionInactiveText;
                        }
                        Runtime.TextDrawingHelper.DrawText(g, this.Text, font, color, rectangle, sf);
                    }
                }
            } else {
                // With an explicit caption colour the height is not grown to the font height,
                // unlike the two branches above.
                if (rectangle.Width > 0) {
                    Runtime.TextDrawingHelper.DrawText(g, this.Text, font, this.captionTextColor, rectangle, sf);
                }
            }
            // Disposes only the clone made above, never the system menu font.
            if (isNewFont) {
                font.Dispose();
            }
        }
        
        /// <summary>
        /// Office 2007 styles always get non-themed buttons. Otherwise &amp;&amp; binds tighter
        /// than ||, so the result is true either for any themed bar, or for a floating
        /// DockContainer bar on a themed OS with themes active.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal bool UseThemedButtons() {
            if (Drawing.GradientBrushFactory.IsOffice2007Style(this.Style)) {
                return false;
            } else {
                if (this.IsThemed || this.barState == eBarState.Floating && Drawing.GradientBrushFactory.IsThemedOS() && ThemeSettings.ThemeRenderer.ThemesActive && this.LayoutType == eLayoutType.DockContainer) {
                    return true;
                } else {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// True only when auto-hide is allowed, the item container uses DockContainer layout and
        /// the bar is not floating. Even then, a bar whose parent is a DockSite docked Fill gets
        /// false, because there is nothing to auto-hide into.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CanShowAutoHideButton() {
            bool Result = false;
            if (this.canAutoHide && this.itemContainer.LayoutType == eLayoutType.DockContainer && this.barState != eBarState.Floating) {
                if (this.Parent is DockSite && (this.Parent).Dock == System.Windows.Forms.DockStyle.Fill) {
                    Result = false;
                } else {
                    Result = true;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Places the buttons right to left: close, then pin, then customize (at the left edge for
        /// Office2000), and finally the task-pane expand area, which takes whatever remains. After
        /// each placement the width shrinks by the button width plus a gap (3 for close and pin, 2
        /// for customize), even when the handler cancels painting. For example, with X 0, width
        /// 100, height 20 and a 12x12 GrabSize, close lands at (87,4) and the width drops to 85, so
        /// the pin lands at X 72.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LayoutCaptionButtons(ItemPaintArgs pa, ref System.Drawing.Rectangle DrawRectangle) {
            RenderBarEventArgs e = null;
            if (this.showCloseButton) {
                if (this.Style == eDotNetBarStyle.Office2000) {
                    // Office2000 offsets the close button from the right edge by the
                    // CloseButtonInset constant instead of the grab width plus one.
                    this.buttons.DockedBounds = new System.Drawing.Rectangle(DrawRectangle.Right - CloseButtonInset, DrawRectangle.Y + (DrawRectangle.Height - this.buttons.GrabSize.Width) / 2, this.buttons.GrabSize.Width, this.buttons.GrabSize.Height);
                } else {
                    this.buttons.DockedBounds = new System.Drawing.Rectangle(DrawRectangle.Right - (this.buttons.GrabSize.Width + 1), DrawRectangle.Y + (DrawRectangle.Height - this.buttons.GrabSize.Height) / 2, this.buttons.GrabSize.Width, this.buttons.GrabSize.Height);
                }
                e = new RenderBarEventArgs(this, pa.Graphics, eBarRenderPart.CloseButton, this.buttons.DockedBounds);
                this.OnPreRender(e);
                // Reads back the handler's bounds, so the following width reduction and later
                // painting use the size the handler chose.
                this.buttons.DockedBounds = e.Bounds;
                DrawRectangle.Width -= this.buttons.DockedBounds.Width + 3;
                if (!e.Cancel) {
                    this.PaintCloseButton(pa);
                }
            }
            // The pin button's bounds go into HoverBounds; PaintPinButton is expected to read them
            // from there.
            if (this.CanShowAutoHideButton()) {
                if (this.Style == eDotNetBarStyle.Office2000) {
                    // Office2000 uses a different horizontal offset for the pin from other styles;
                    // the vertical centring is the same.
                    this.buttons.HoverBounds = new System.Drawing.Rectangle(DrawRectangle.Right - (this.buttons.GrabSize.Width - 1), DrawRectangle.Y + (DrawRectangle.Height - this.buttons.GrabSize.Height) / 2, this.buttons.GrabSize.Width, this.buttons.GrabSize.Height);
                } else {
                    this.buttons.HoverBounds = new System.Drawing.Rectangle(DrawRectangle.Right - (this.buttons.GrabSize.Width + 1), DrawRectangle.Y + (DrawRectangle.Height - this.buttons.GrabSize.Height) / 2, this.buttons.GrabSize.Width, this.buttons.GrabSize.Height);
                }
                e = new RenderBarEventArgs(this, pa.Graphics, eBarRenderPart.AutoHideButton, this.buttons.HoverBounds);
                this.OnPreRender(e);
                this.buttons.HoverBounds = e.Bounds;
                DrawRectangle.Width -= this.buttons.HoverBounds.Width + 3;
                if (!e.Cancel) {
                    this.PaintPinButton(pa);
                }
            }
            if (this.CanShowCustomizeButton()) {
                // The event is created with empty bounds and receives the computed bounds only
                // after the style-specific placement below.
                e = new RenderBarEventArgs(this, pa.Graphics, eBarRenderPart.CustomizeButton, System.Drawing.Rectangle.Empty);
                if (this.Style == eDotNetBarStyle.Office2000) {
                    // In Office2000 the customize button sits at the left edge, so X also moves
                    // right and the caption text starts after the button.
                    buttons.FloatBounds = new System.Drawing.Rectangle(DrawRectangle.X, DrawRectangle.Y + (DrawRectangle.Height - buttons.GrabSize.Height) / 2, buttons.GrabSize.Width, buttons.GrabSize.Height);
                    e.Bounds = this.buttons.FloatBounds;
                    this.OnPreRender(e);
                    this.buttons.FloatBounds = e.Bounds;
                    DrawRectangle.Width -= this.buttons.FloatBounds.Width + 2;
                    DrawRectangle.X += this.buttons.FloatBounds.Width + 2;
                } else {
                    this.buttons.FloatBounds = new System.Drawing.Rectangle(DrawRectangle.Right - (this.buttons.GrabSize.Width + 1), DrawRectangle.Y + (DrawRectangle.Height - this.buttons.GrabSize.Height) / 2, this.buttons.GrabSize.Width, this.buttons.GrabSize.Height);
                    e.Bounds = this.buttons.FloatBounds;
                    this.OnPreRender(e);
                    this.buttons.FloatBounds = e.Bounds;
                    DrawRectangle.Width -= this.buttons.FloatBounds.Width + 2;
                }
                if (!e.Cancel) {
                    // The customize button is painted through OnItemPaintInternal, which reads
                    // FloatBounds.
                    this.OnItemPaintInternal(pa);
                }
            }
            // For the task-pane handle, the remaining rectangle, inset 2 on the left and 2 at the
            // top and bottom, becomes the expand area. PaintExpandButton draws the caption text
            // inside it as well as the arrow.
            if (this.GrabHandleStyle == eGrabHandleStyle.CaptionTaskPane) {
                DrawRectangle.X += 2;
                DrawRectangle.Width -= 2;
                DrawRectangle.Inflate(0, -2);
                this.buttons.arrowBounds = DrawRectangle;
                e = new RenderBarEventArgs(this, pa.Graphics, eBarRenderPart.CaptionTaskPane, this.buttons.arrowBounds);
                this.OnPreRender(e);
                this.buttons.arrowBounds = e.Bounds;
                if (!e.Cancel) {
                    this.PaintExpandButton(pa);
                }
            }
            // A final 2-pixel left inset for the caption text; because DrawRectangle is passed by
            // reference, the caller sees the narrowed rectangle.
            DrawRectangle.X += 2;
            DrawRectangle.Width -= 2;
        }
        
        #region Office2003 Graphics
        
        /// <summary>
        /// Clears the close and customize bounds first, so PaintCloseButton (which returns on empty
        /// bounds) and InvalidateCustomizeButton do not use positions from an earlier layout; only
        /// the floating branch sets them again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void PaintOffice(System.Drawing.Graphics g) {
            this.buttons.FloatBounds = System.Drawing.Rectangle.Empty;
            this.buttons.DockedBounds = System.Drawing.Rectangle.Empty;
            // With no container back colour, the display area is filled with the system Control
            // colour.
            if (this.itemContainer.BackColor.IsEmpty) {
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.Control);
                try {
                    g.FillRectangle(brush, this.DisplayRectangle);
                } finally {
                    if (brush != null) {
                        brush.Dispose();
                    }
                }
            } else {
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.itemContainer.BackColor);
                try {
                    g.FillRectangle(brush, this.DisplayRectangle);
                } finally {
                    if (brush != null) {
                        brush.Dispose();
                    }
                }
            }
            ColorScheme cs = this.GetColors();
            this.PaintBorderAndXPCaption(g);
            ItemPaintArgs pa = this.GetItemPaintArgs(g);
            // When the container has no sub-items, only the background and the first
            // border/caption pass are drawn.
            if (this.itemContainer.SubItems.Count > 0) {
                if (this.barState == eBarState.Popup) {
                    // In the popup state a raised 3D border is drawn, then the border and caption
                    // are painted again on top of it.
                    System.Windows.Forms.ControlPaint.DrawBorder3D(g, 0, 0, this.ClientSize.Width, this.ClientSize.Height, System.Windows.Forms.Border3DStyle.Raised);
                    this.PaintBorderAndXPCaption(g);
                } else if (this.barState == eBarState.Floating) {
                    // In the floating state the caption is a 15-pixel-high strip inset 4 pixels
                    // from the client edges, filled with ActiveCaption or captionBackColor.
                    System.Windows.Forms.ControlPaint.DrawBorder3D(g, 0, 0, this.ClientSize.Width, this.ClientSize.Height, System.Windows.Forms.Border3DStyle.Raised);
                    if (this.captionBackColor.IsEmpty) {
                        g.FillRectangle(System.Drawing.SystemBrushes.ActiveCaption, 4, 4, this.ClientSize.Width - 8, 15);
                    } else {
                        System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.captionBackColor);
                        try {
                            g.FillRectangle(brush, 4, 4, this.ClientSize.Width - 8, 15);
                        } finally {
                            if (brush != null) {
                                brush.Dispose();
                            }
                        }
                    }
                    System.Drawing.Font font = null;
                    bool isNewFont = false;
                    try {
                        // A bold font derived from the bar font is owned here and disposed below;
                        // the menu-font fallback is not disposed.
                        font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
                        isNewFont = true;
                    }
                    catch {
                        font = System.Windows.Forms.SystemInformation.MenuFont;
                    }
                    System.Drawing.Rectangle captionRectangle = System.Drawing.Rectangle.Empty;
                    // With a customize button the text starts at x 18, and the button has fixed
                    // 15x14 bounds at (5,6). For a client width of 200 the text spans 18..196;
                    // without the button it spans 4..196. No OnPreRender is raised for buttons in
                    // this path.
                    if (this.CanShowCustomizeButton()) {
                        captionRectangle = new System.Drawing.Rectangle(18, 4, this.ClientSize.Width - 22, 15);
                        this.buttons.FloatBounds = new System.Drawing.Rectangle(5, 6, 15, 14);
                        this.OnItemPaintInternal(pa);
                    } else {
                        captionRectangle = new System.Drawing.Rectangle(4, 4, this.ClientSize.Width - 8, 15);
                    }
                    if (this.showCloseButton) {
                        // The close button is right-aligned in the caption at y 6, and the caption
                        // width loses GrabSize.Width + 1 so the text stops before the button.
                        this.buttons.DockedBounds = new System.Drawing.Rectangle(captionRectangle.Right - this.buttons.GrabSize.Width, 6, this.buttons.GrabSize.Width, this.buttons.GrabSize.Height);
                        this.PaintCloseButton(pa);
                        captionRectangle.Width -= this.buttons.GrabSize.Width + 1;
                    }
                    if (this.captionTextColor.IsEmpty) {
                        Runtime.TextDrawingHelper.DrawText(g, this.Text, font, System.Drawing.SystemColors.ActiveCaptionText, captionRectangle, eTextFormat.Default);
                    } else {
                        Runtime.TextDrawingHelper.DrawText(g, this.Text, font, this.captionTextColor, captionRectangle, eTextFormat.Default);
                    }
                    if (isNewFont) {
                        font.Dispose();
                    }
                } else {
                    // In the docked state a border and the grip are drawn instead of a caption
                    // strip.
                    Drawing.GradientBrushFactory.DrawBorder(g, this.borderType, this.ClientRectangle, this.borderColor);
                    this.PaintGrip(pa);
                }
                // Items are painted last, over the background, borders and caption.
                this.itemContainer.Paint(pa);
            }
        }
        
        #endregion

        #region CaptionButtons
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InvalidateCloseButton() {
            // Invalidates only the close button's last stored bounds, and Update repaints that
            // region synchronously.
            this.Invalidate(this.buttons.DockedBounds);
            this.Update();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PaintCloseButton(ItemPaintArgs pa) {
            if (this.buttons.DockedBounds.IsEmpty) {
                return;
            }
            System.Drawing.Graphics g = pa.Graphics;
            if (this.UseThemedButtons()) {
                ControlRendering.ControlRenderer renderer = this.GetControlRenderer();
                CaptionButtonKind kind = CaptionButtonKind.Close;
                CaptionButtonState buttonState = CaptionButtonState.Normal;
                if (this.buttons.GetIsCollapsed()) {
                    buttonState = CaptionButtonState.Pressed;
                } else if (this.buttons.GetIsOpen()) {
                    buttonState = CaptionButtonState.Hot;
                }
                renderer.DrawBackground(g, kind, buttonState, this.buttons.DockedBounds);
            } else if (this.itemContainer.Style == eDotNetBarStyle.Office2000) {
                // Office2000 has only normal and pushed appearances; the open (hot) state shows as
                // normal.
                System.Windows.Forms.ButtonState state = System.Windows.Forms.ButtonState.Normal;
                if (this.buttons.GetIsCollapsed()) {
                    state = System.Windows.Forms.ButtonState.Pushed;
                }
                System.Windows.Forms.ControlPaint.DrawCaptionButton(g, this.buttons.DockedBounds, System.Windows.Forms.CaptionButton.Close, state);
            } else {
                System.Drawing.Pen pen = null;
                if (this.buttons.GetIsCollapsed()) {
                    // When the second pressed colour is empty a solid fill is used; otherwise a
                    // linear gradient from the scheme's two colours and angle is used. A border is
                    // drawn in either case.
                    if (pa.Colors.ItemPressedBackground2.IsEmpty) {
                        Drawing.BackgroundFiller.FillRectangle(g, this.buttons.DockedBounds, pa.Colors.ItemPressedBackground);
                    } else {
                        System.Drawing.Drawing2D.LinearGradientBrush brush = Drawing.GradientBrushFactory.CreateLinearBrush(this.buttons.DockedBounds, pa.Colors.ItemPressedBackground, pa.Colors.ItemPressedBackground2, pa.Colors.ItemPressedBackgroundGradientAngle);
                        g.FillRectangle(brush, this.buttons.DockedBounds);
                        brush.Dispose();
                    }
                    System.Drawing.Pen borderPen = new System.Drawing.Pen(pa.Colors.ItemPressedBorder);
                    try {
                        NativeMethods.NativeMethods.DrawRectangle(g, borderPen, this.buttons.DockedBounds);
                    } finally {
                        if (borderPen != null) {
                            borderPen.Dispose();
                        }
                    }
                } else if (this.buttons.GetIsOpen()) {
                    pen = new System.Drawing.Pen(pa.Colors.ItemHotText);
                    if (pa.Colors.ItemHotBackground2.IsEmpty) {
                        Drawing.BackgroundFiller.FillRectangle(g, this.buttons.DockedBounds, pa.Colors.ItemHotBackground);
                    } else {
                        System.Drawing.Drawing2D.LinearGradientBrush brush = Drawing.GradientBrushFactory.CreateLinearBrush(this.buttons.DockedBounds, pa.Colors.ItemHotBackground, pa.Colors.ItemHotBackground2, pa.Colors.ItemHotBackgroundGradientAngle);
                        g.FillRectangle(brush, this.buttons.DockedBounds);
                        brush.Dispose();
                    }
                    System.Drawing.Pen borderPen = new System.Drawing.Pen(pa.Colors.ItemHotBorder);
                    try {
                        NativeMethods.NativeMethods.DrawRectangle(g, borderPen, this.buttons.DockedBounds);
                    } finally {
                        if (borderPen != null) {
                            borderPen.Dispose();
                        }
                    }
                }
                if (pen != null) { pen.Dispose(); }
                // The base glyph colour is item text for task-pane or dotted handles. Otherwise it
                // is the caption text colour when the bar is active or uses TaskPane layout, and
                // the inactive caption colour in all other cases.
                if (this.grabHandleStyle == eGrabHandleStyle.CaptionTaskPane || this.grabHandleStyle == eGrabHandleStyle.CaptionDotted) {
                    pen = new System.Drawing.Pen(pa.Colors.ItemText);
                } else {
                    pen = new System.Drawing.Pen(this.IsActive || this.LayoutType == eLayoutType.TaskPane ? pa.Colors.BarCaptionText : pa.Colors.BarCaptionInactiveText);
                }
                // Overrides in priority order: hot, pressed, explicit caption colour, then the
                // inactive colour for a docked inactive bar with a normal handle. When an override
                // creates a new pen, the base pen is disposed, so only one pen remains to be
                // disposed at the end.
                System.Drawing.Pen basePen = pen;
                if (this.buttons.GetIsOpen()) {
                    pen = new System.Drawing.Pen(pa.Colors.ItemHotText, 1f);
                } else if (this.buttons.GetIsCollapsed()) {
                    pen = new System.Drawing.Pen(pa.Colors.ItemPressedText, 1f);
                } else if (!this.captionTextColor.IsEmpty) {
                    pen = new System.Drawing.Pen(this.captionTextColor, 1f);
                } else if (!this.IsActive && this.barState != eBarState.Floating && this.grabHandleStyle != eGrabHandleStyle.CaptionTaskPane && this.grabHandleStyle != eGrabHandleStyle.CaptionDotted) {
                    pen = new System.Drawing.Pen(pa.Colors.BarCaptionInactiveText);
                }
                if (pen != basePen) { basePen.Dispose(); }
                // The X glyph is drawn inside the bounds inset by 1, and each diagonal is drawn
                // twice one pixel apart horizontally to make a 2-pixel stroke. For bounds
                // (87,4,12,12) the inset rect is (88,5,10,10), giving lines (90,8)-(94,11) and
                // (95,8)-(91,11).
                System.Drawing.Point[] xPoints = new System.Drawing.Point[2];
                System.Drawing.Rectangle rect = this.buttons.DockedBounds;
                rect.Inflate(-1, -1);
                xPoints[0].X = rect.Left + 2;
                xPoints[0].Y = rect.Top + 3;
                xPoints[1].X = rect.Right - 4;
                xPoints[1].Y = rect.Bottom - 4;
                g.DrawLine(pen, xPoints[0], xPoints[1]);
                xPoints[0].X += 1;
                xPoints[1].X += 1;
                g.DrawLine(pen, xPoints[0], xPoints[1]);
                xPoints[0].X = rect.Right - 3;
                xPoints[0].Y = rect.Top + 3;
                xPoints[1].X = rect.Left + 3;
                xPoints[1].Y = rect.Bottom - 4;
                g.DrawLine(pen, xPoints[0], xPoints[1]);
                xPoints[0].X -= 1;
                xPoints[1].X -= 1;
                g.DrawLine(pen, xPoints[0], xPoints[1]);
                pen.Dispose();
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InvalidateCaptionTaskPane() {
            // Invalidates the task-pane expand area from the last layout and repaints it at once.
            this.Invalidate(this.buttons.arrowBounds);
            this.Update();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PaintExpandButton(ItemPaintArgs pa) {
            if (this.buttons.arrowBounds.IsEmpty) {
                return;
            }
            System.Drawing.Rectangle rect = this.buttons.arrowBounds;
            System.Drawing.Graphics g = pa.Graphics;
            if (this.itemContainer.Style == eDotNetBarStyle.Office2000) {
                System.Windows.Forms.ButtonState state = System.Windows.Forms.ButtonState.Normal;
                if (this.buttons.GetIsLocked()) {
                    state = System.Windows.Forms.ButtonState.Pushed;
                }
                System.Windows.Forms.ControlPaint.DrawButton(g, rect, state);
            } else {
                if (this.expandedItem2 != null && this.expandedItem2.Expanded) {
                    if (pa.Colors.ItemExpandedBackground2.IsEmpty) {
                        Drawing.BackgroundFiller.FillRectangle(g, rect, pa.Colors.ItemExpandedBackground);
                    } else {
                        System.Drawing.Drawing2D.LinearGradientBrush brush = Drawing.GradientBrushFactory.CreateLinearBrush(rect, pa.Colors.ItemExpandedBackground, pa.Colors.ItemExpandedBackground2, pa.Colors.ItemExpandedBackgroundGradientAngle);
                        g.FillRectangle(brush, rect);
                        brush.Dispose();
                    }
                    System.Drawing.Pen borderPen = new System.Drawing.Pen(pa.Colors.ItemExpandedBorder);
                    try {
                        NativeMethods.NativeMethods.DrawRectangle(g, borderPen, rect);
                    } finally {
                        if (borderPen != null) {
                            borderPen.Dispose();
                        }
                    }
                } else if (this.buttons.GetIsLocked()) {
                    if (pa.Colors.ItemPressedBackground2.IsEmpty) {
                        Drawing.BackgroundFiller.FillRectangle(g, rect, pa.Colors.ItemPressedBackground);
                    } else {
                        System.Drawing.Drawing2D.LinearGradientBrush brush = Drawing.GradientBrushFactory.CreateLinearBrush(rect, pa.Colors.ItemPressedBackground, pa.Colors.ItemPressedBackground2, pa.Colors.ItemPressedBackgroundGradientAngle);
                        g.FillRectangle(brush, rect);
                        brush.Dispose();
                    }
                    System.Drawing.Pen borderPen = new System.Drawing.Pen(pa.Colors.ItemPressedBorder);
                    try {
                        NativeMethods.NativeMethods.DrawRectangle(g, borderPen, rect);
                    } finally {
                        if (borderPen != null) {
                            borderPen.Dispose();
                        }
                    }
                } else if (this.buttons.GetIsPinned()) {
                    System.Drawing.Pen pen = new System.Drawing.Pen(pa.Colors.ItemHotText);
                    if (pa.Colors.ItemHotBackground2.IsEmpty) {
                        Drawing.BackgroundFiller.FillRectangle(g, rect, pa.Colors.ItemHotBackground);
                    } else {
                        System.Drawing.Drawing2D.LinearGradientBrush brush = Drawing.GradientBrushFactory.CreateLinearBrush(rect, pa.Colors.ItemHotBackground, pa.Colors.ItemHotBackground2, pa.Colors.ItemHotBackgroundGradientAngle);
                        g.FillRectangle(brush, rect);
                        brush.Dispose();
                    }
                    System.Drawing.Pen borderPen = new System.Drawing.Pen(pa.Colors.ItemHotBorder);
                    try {
                        NativeMethods.NativeMethods.DrawRectangle(g, borderPen, rect);
                    } finally {
                        if (borderPen != null) {
                            borderPen.Dispose();
                        }
                    }
                }
            }
            // The text colour priority is pinned, then locked, which is the reverse of the
            // background order above, then an explicit caption colour, then item text.
            System.Drawing.Color textColor = pa.Colors.ItemText;
            if (this.buttons.GetIsPinned()) {
                textColor = pa.Colors.ItemHotText;
            } else if (this.buttons.GetIsLocked()) {
                textColor = pa.Colors.ItemPressedText;
            } else if (!this.captionTextColor.IsEmpty) {
                textColor = this.captionTextColor;
            } else {
                textColor = pa.Colors.ItemText;
            }
            // The bar's own font is used directly and is not disposed here.
            System.Drawing.Font font = this.Font;
            System.Drawing.Brush textBrush = new System.Drawing.SolidBrush(textColor);
            eTextFormat sf = eTextFormat.EndEllipsis | eTextFormat.SingleLine | eTextFormat.VerticalCenter;
            System.Drawing.Rectangle descriptionRect = rect;
            // Removes ExpandButtonWidth from the width to leave room for the arrow, then shifts
            // the text 3 pixels right without reducing the width. Text is skipped when 8 or fewer
            // pixels remain.
            descriptionRect.Width -= ExpandButtonWidth;
            descriptionRect.X += 3;
            if (descriptionRect.Width > 8) {
                Runtime.TextDrawingHelper.DrawText(g, this.Text, font, textColor, descriptionRect, sf);
            }
            // A downward-pointing triangle with its tip at Right-9 and its 9-pixel base 5 pixels
            // higher. For Top 2 and Height 16 the tip y is 2 + 22/2 = 13, giving the points
            // (R-9,13), (R-13,8) and (R-4,8).
            System.Drawing.Point[] points = new System.Drawing.Point[3];
            points[0].X = rect.Right - 9;
            points[0].Y = rect.Top + (rect.Height + 6) / 2;
            points[1].X = points[0].X - 4;
            points[1].Y = points[0].Y - 5;
            points[2].X = points[1].X + 9;
            points[2].Y = points[1].Y;
            g.FillPolygon(textBrush, points);
            // The brush was created before the text was drawn but is used only for the arrow, and
            // is disposed after it.
            textBrush.Dispose();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InvalidateCustomizeButton() {
            this.Invalidate(this.buttons.FloatBounds);
            this.Update();
        }
        
        #endregion
    }
}
