/*
 * Paints a bar in one of three ways, chosen by its state: as a popup, as a floating window with a
 * caption, or otherwise (docked), then paints its items on top. Each part (background, caption,
 * close and customize buttons, caption text) is first offered to the pre-render hook, which can
 * cancel that part or, for the buttons, move its bounds. The bar's button bounds are written
 * during painting, so they reflect the last paint. A single border pen, the graphics smoothing
 * mode and the text hint are shared across the branches and restored or disposed at the end,
 * before the post-render hook runs.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Drawing;
using Runtime;
using ControlRendering;
using ComboBoxRendering;
using ComboBoxParts;
using ComboBoxStates2;
using CaptionParts;
using CaptionStates;

namespace QuasaVex
{
    public partial class Bar
    {
        #region Paint
        /// <summary>
        /// Draws the whole bar for one paint pass. It saves the smoothing mode and text hint first
        /// and restores both after the items are painted, so anti-aliasing switched on here does
        /// not reach other painting on the same Graphics. Pre-render handlers are called once per
        /// part, and a cancelled part is skipped while the rest still paints. The post-render hook
        /// runs last with eBarRenderPart.All.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void PaintDotNet(PaintEventArgs e) 
		{
            Graphics g = e.Graphics;
            System.Drawing.Drawing2D.SmoothingMode oldSmooth = g.SmoothingMode;
            System.Drawing.Text.TextRenderingHint oldTextRenderMode = g.TextRenderingHint;
            RenderBarEventArgs bea = null;
            if (antiAlias)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.TextRenderingHint = BackgroundFiller.GetTextRenderingHint();
            }
            // All button bounds are reset before the branches run. Only buttons actually drawn in
            // this pass get new bounds, so a button that is hidden now keeps an empty rectangle
            // instead of its old position.
            buttons.FloatBounds = System.Drawing.Rectangle.Empty;
            buttons.DockedBounds = System.Drawing.Rectangle.Empty;
            buttons.HoverBounds = System.Drawing.Rectangle.Empty;
            buttons.arrowBounds = System.Drawing.Rectangle.Empty;
            // Paint bar background
            ItemPaintArgs pa = CreateItemPaintArgs(g);
            // The paint args carry the clip rectangle so item painting can use it.
            pa.ClipRectangle = e.ClipRectangle;
            // Popups use the popup border color and every other state uses the floating border
            // color. The pen is disposed at the end unless a branch has already disposed it and
            // set it to null.
            Pen p;
            if(this.barState==eBarState.Popup)
                p=new Pen(pa.Colors.BarPopupBorder, 1);
            else
                p=new Pen(pa.Colors.BarFloatingBorder);

            // On Windows XP with no active theme and a root item whose style is not a rendered
            // style, the bar image is rebuilt before any painting.
            if (IsWinXP() && !IsThemeActive() && rootItem != null && !GradientBrushFactory.IsRenderedStyle(rootItem.Style))
                RecreateBarImage();

            if(barState==eBarState.Popup)
            {
                // Popup branch. The whole client area is offered to the pre-render hook as the
                // background part.
                bea = new RenderBarEventArgs(this, g, eBarRenderPart.Background, this.ClientRectangle);
                OnPreRender(bea);
                if (!bea.Cancel)
                {
                    // Rendered styles with a renderer delegate the whole popup background to the
                    // renderer. Otherwise the bar draws a solid fill, background images and a
                    // border itself.
                    if (rootItem != null && GradientBrushFactory.IsRenderedStyle(rootItem.Style) && GetRenderer() != null)
                    {
                        ToolbarRendererEventArgs rea = new ToolbarRendererEventArgs(this, g, 
                            this.DisplayRectangle);
                        rea.ItemPaint = pa;
                        GetRenderer().DrawPopupToolbarBackground(rea);
                    }
                    else
                    {

                        SolidBrush backBrush = new SolidBrush(pa.Colors.BarPopupBackground);
                        try
                        {
                            g.FillRectangle(backBrush, this.DisplayRectangle);
                        }
                        finally
                        {
                            if (backBrush != null) backBrush.Dispose();
                        }

                        // Order matters here: solid fill first, then the bar background image,
                        // then the control's background image, then the border, so each layer
                        // draws over the one before it.
                        PaintBarBackgroundImage(pa.Graphics);

                        PaintBackgroundImage(g);
                        Rectangle r = this.ClientRectangle;
                        
                        // With no theme on XP, the border rectangle is shrunk by 2 pixels in each
                        // dimension. This leaves room for the 2-pixel lines drawn along the right
                        // and bottom edges below.
                        if (IsWinXP() && !IsThemeActive())
                        {
                            r = new Rectangle(0, 0,
                                this.ClientSize.Width - 2,
                                this.ClientSize.Height - 2);
                        }
                        if (rootItem != null && GradientBrushFactory.IsRenderedStyle(rootItem.Style))
                        {
                            // Rendered styles get a border rounded by cornerRadius, and other
                            // styles get a square border.
                            BackgroundFiller.DrawRoundRectangle(g, p, r, cornerRadius);
                        }
                        else
                            NativeMethods.NativeMethods.DrawRectangle(g, p, r);

                        // The border pen is replaced here by a 2-pixel ControlDark pen. The
                        // replacement is then disposed by the shared check at the end of the
                        // method.
                        if (IsWinXP() && !IsThemeActive())
                        {
                            p.Dispose();
                            p = new Pen(System.Drawing.SystemColors.ControlDark, 2);
                            Point[] pts = new Point[3];
                            // The three points run from 2 pixels in along the bottom edge to the
                            // bottom-right corner and up the right edge to 2 pixels from the top.
                            pts[0] = new Point(2, this.ClientSize.Height - 1);
                            pts[1] = new Point(this.ClientSize.Width - 1, this.ClientSize.Height - 1);
                            pts[2] = new Point(this.ClientSize.Width - 1, 2);
                            g.DrawLines(p, pts);
                        }

                        // Applies only to a displayed ButtonItem root in a non-rendered style.
                        if (rootItem != null && 
                            !GradientBrushFactory.IsRenderedStyle(rootItem.Style) && 
                            rootItem is ButtonItem &&
                            rootItem.Displayed )
                        {
                            // Applies when the drag start point lies above the popup's top. A line
                            // in the expanded-item color is drawn along the top edge, starting
                            // under that point in bar coordinates. For example, with
                            // dragStartPoint.X 200, Location.X 180 and WidthInternal 60, it runs
                            // from (21,0) to (76,0).
                            if (dragStartPoint.Y < this.Location.Y)
                            {
                                Point p1 = new Point(dragStartPoint.X - Location.X + 1, 0);
                                Point p2 = new Point(p1.X + rootItem.WidthInternal - 5, 0);
                                BackgroundFiller.DrawLine(g, p1, p2, pa.Colors.ItemExpandedBackground, 1);
                            }
                        }

                    }
                }
            }
            else if(this.barState==eBarState.Floating)
            {
                // Cleared only by the native caption path, which draws its own caption text.
                bool DrawText = true;
                bea = new RenderBarEventArgs(this, g, eBarRenderPart.Background, this.ClientRectangle);
                OnPreRender(bea);
                if (!bea.Cancel)
                {
                    // Floating branch. The background comes from the renderer for rendered styles,
                    // or otherwise from a gradient fill in menu-bar or toolbar colors.
                    if (GradientBrushFactory.IsRenderedStyle(Style) && GetRenderer() != null)
                    {
                        ToolbarRendererEventArgs rea = new ToolbarRendererEventArgs(this, g, this.DisplayRectangle);
                        rea.ItemPaint = pa;
                        GetRenderer().DrawToolbarBackground(rea);
                    }
                    else
                    {

                        // Smoothing is set to Default around the fill so that anti-aliasing turned
                        // on above does not apply to it. The old mode is restored afterward.
                        System.Drawing.Drawing2D.SmoothingMode oldMode = g.SmoothingMode;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
                        if (MenuBar)
                            BackgroundFiller.FillRectangle(g, this.ClientRectangle, pa.Colors.MenuBarBackground, pa.Colors.MenuBarBackground2, pa.Colors.MenuBarBackgroundGradientAngle);
                        else
                            BackgroundFiller.FillRectangle(g, this.ClientRectangle, pa.Colors.BarBackground, pa.Colors.BarBackground2, pa.Colors.BarBackgroundGradientAngle);
                        PaintBarBackgroundImage(pa.Graphics);
                        g.SmoothingMode = oldMode;
                    }
                }
                // Starts as the whole window. Each caption path below replaces it with the caption
                // rectangle, which is then shrunk to lay out the buttons and the text.
                Rectangle wr = new Rectangle(0, 0, this.Width, this.Height);
                ControlRenderer captionRenderer = null;
                CaptionButtonKind captionPart = CaptionButtonKind.FrameLeft;
                CaptionButtonState captionState = CaptionButtonState.Active;
                bea = new RenderBarEventArgs(this, g, eBarRenderPart.Caption, Rectangle.Empty);

                // Themed frame: the left, right and bottom frame strips come from the renderState
                // insets. The caption band is the top renderState.Top + 1 pixels.
                if (UseThemedButtons())
                {
                    bea.Bounds = new Rectangle(0, 0, Width, renderState.Top + 1);
                    OnPreRender(bea);
                    if (!bea.Cancel)
                    {
                        captionRenderer = GetCaptionRenderer();
                        // An inactive dock container draws the frame with Inactive and the caption
                        // with CaptionInactive. In every other case both use Active.
                        if (LayoutType == eLayoutType.DockContainer && !IsActive)
                            captionState = CaptionButtonState.Inactive;
                        captionRenderer.DrawBackground(g, captionPart, captionState, new Rectangle(0, 0, renderState.Left, Height));
                        captionPart = CaptionButtonKind.FrameRight;
                        captionRenderer.DrawBackground(g, captionPart, captionState, new Rectangle(Width - renderState.Right, 0, renderState.Left, Height));
                        captionPart = CaptionButtonKind.FrameBottom;
                        captionRenderer.DrawBackground(g, captionPart, captionState, new Rectangle(0, Height - renderState.Bottom, Width, renderState.Bottom));
                        if (LayoutType == eLayoutType.DockContainer && !IsActive)
                            captionState = CaptionButtonState.CaptionInactive;
                        captionPart = CaptionButtonKind.SmallCaption;
                    }
                    // The caption rectangle is set even when the hook cancelled. In that case
                    // captionRenderer stays null, so only the drawing is skipped and the buttons
                    // and text are still laid out. The 1-pixel offset moves that layout below the
                    // frame line.
                    wr = new Rectangle(0, 0, Width, renderState.Top + 1);
                    if (captionRenderer != null)
                        captionRenderer.DrawBackground(g, captionPart, captionState, wr);
                    wr.Offset(0, 1);
                }
                else if (grabHandleStyle == eGrabHandleStyle.Caption && LayoutType == eLayoutType.DockContainer && Style == eDotNetBarStyle.Office2000)
                {
                    // Office2000 caption for a dock container: a raised 3D border around the whole
                    // window, then a small native caption drawn inside a 3-pixel margin.
                    Rectangle r = new Rectangle(3, 3, Width - 6, GetMinimumToolbarSize());
                    bea.Bounds = r;
                    OnPreRender(bea);
                    if (!bea.Cancel)
                    {
                        System.Windows.Forms.ControlPaint.DrawBorder3D(g, wr, System.Windows.Forms.Border3DStyle.Raised, System.Windows.Forms.Border3DSide.All);
                        // Small caption, text and gradient flags, with the active flag added only
                        // when the bar is active.
                        DrawCaptionFlags flags = DrawCaptionFlags.DC_SMALLCAP | DrawCaptionFlags.DC_TEXT | DrawCaptionFlags.DC_GRADIENT;
                        if (IsActive)
                            flags |= DrawCaptionFlags.DC_ACTIVE;
                        // The HDC taken from GDI+ is released in the finally block, because the
                        // Graphics cannot be used for drawing again until it is released.
                        IntPtr hdc = g.GetHdc();
                        NativeMethods.NativeMethods.RECT rect = new NativeMethods.NativeMethods.RECT(r.X, r.Y, r.Right, r.Bottom);
                        try
                        {
                            NativeMethods.NativeMethods.DrawCaption(this.Handle, hdc, ref rect, flags);
                        }
                        finally
                        {
                            g.ReleaseHdc(hdc);
                        }
                    }
                    // The native call already drew the text, so caption text drawing is turned
                    // off.
                    DrawText = false;
                    wr = r;
                }
                else
                {
                    // Default floating frame: a two-pixel border, with the second rectangle inset
                    // 1 pixel, then small corner ticks and a caption band 3 pixels in whose height
                    // is GetMinimumToolbarSize().
                    Rectangle r = new Rectangle(3, 3, Width - 6, GetMinimumToolbarSize());
                    bea.Bounds = r;
                    OnPreRender(bea);
                    if (bea.Cancel == false)
                    {
                        Pen p1 = new Pen(pa.Colors.BarFloatingBorder, 1);
                        NativeMethods.NativeMethods.DrawRectangle(g, p, wr);
                        wr.Inflate(-1, -1);
                        NativeMethods.NativeMethods.DrawRectangle(g, p, wr);

                        p1.Dispose();
                        p1 = new Pen(pa.Colors.BarFloatingBorder, 1);
                        // Four short horizontal ticks, one at each corner of the frame, 2 pixels
                        // from the top and 3 pixels from the bottom.
                        g.DrawLine(p1, 1, 2, 2, 2);
                        g.DrawLine(p1, Width - 3, 2, Width - 2, 2);
                        g.DrawLine(p1, 1, Height - 3, 2, Height - 3);
                        g.DrawLine(p1, Width - 3, Height - 3, Width - 2, Height - 3);
                        p1.Dispose();
                        p1 = null;

                        // The TaskPane caption style skips the caption fill here. Further down it
                        // skips the buttons and text and draws the grip instead.
                        if (GrabHandleStyle != eGrabHandleStyle.CaptionTaskPane)
                        {
                            System.Drawing.Drawing2D.SmoothingMode oldMode = g.SmoothingMode;
                            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
                            // With no caption color set, the theme's caption colors are used.
                            // Toolbar layouts always use the active colors, while dock containers
                            // switch to the inactive colors when not active.
                            if (captionBackColor.IsEmpty)
                            {
                                if (LayoutType == eLayoutType.Toolbar || IsActive)
                                    BackgroundFiller.FillRectangle(g, r, pa.Colors.BarCaptionBackground, pa.Colors.BarCaptionBackground2, pa.Colors.BarCaptionBackgroundGradientAngle);
                                else
                                    BackgroundFiller.FillRectangle(g, r, pa.Colors.BarCaptionInactiveBackground, pa.Colors.BarCaptionInactiveBackground2, pa.Colors.BarCaptionInactiveBackgroundGradientAngle);
                            }
                            else
                            {
                                // A custom caption color is drawn as a flat fill, since the second
                                // color is Color.Empty.
                                BackgroundFiller.FillRectangle(g, new Rectangle(3, 3, Width - 6, GetMinimumToolbarSize()), captionBackColor, Color.Empty);
                            }
                            g.SmoothingMode = oldMode;
                        }
                    }
                    wr = r;
                }
                // Layout of the caption row, worked for Width 120, a minimum toolbar size of 20
                // and GrabSize 14x14. wr becomes (4,4,112,18). The close button is placed at X
                // 116−17 = 99 and Y 4+(18−14)/2 = 6, leaving width 95. The customize button goes
                // at X 99−15 = 84, leaving 79. The text then gets (6,4,77,18).
                wr.Inflate(-1, -1);
                if (GrabHandleStyle != eGrabHandleStyle.CaptionTaskPane)
                {
                    if (showCloseButton)
                    {

                        buttons.DockedBounds = new Rectangle(wr.Right - (buttons.GrabSize.Width+3), wr.Y + (wr.Height - buttons.GrabSize.Height) / 2,
                            buttons.GrabSize.Width, buttons.GrabSize.Height);

                        RenderBarEventArgs buttonea = new RenderBarEventArgs(this, g, eBarRenderPart.CloseButton, buttons.DockedBounds);
                        OnPreRender(buttonea);
                        // Reads the bounds back because a handler may have moved or resized the
                        // button. The text width is then reduced by the final bounds.
                        buttons.DockedBounds = buttonea.Bounds;
                        wr.Width -= buttons.DockedBounds.Width + 3;

                        if (!buttonea.Cancel)
                        {
                            PaintCloseButton(pa);
                        }
                    }
                    // The customize button takes its position from the width left after the close
                    // button. Its bounds are stored in FloatBounds and it is painted through
                    // OnItemPaintInternal.
                    if (GetShowSystemButton())
                    {
                        buttons.FloatBounds = new Rectangle(wr.Right - (buttons.GrabSize.Width + 1), wr.Y + (wr.Height - buttons.GrabSize.Height) / 2,
                            buttons.GrabSize.Width, buttons.GrabSize.Height);

                        RenderBarEventArgs buttonea = new RenderBarEventArgs(this, g, eBarRenderPart.CustomizeButton, buttons.FloatBounds);
                        OnPreRender(buttonea);
                        buttons.FloatBounds = buttonea.Bounds;
                        wr.Width -= buttons.FloatBounds.Width + 2;

                        if (!buttonea.Cancel)
                        {
                            OnItemPaintInternal(pa);
                        }
                    }
                    wr.X += 2;
                    wr.Width -= 2;
                    // Text is skipped when the buttons used up the whole width, or when the native
                    // caption has already drawn it.
                    if (wr.Width > 0 && DrawText)
                    {
                        RenderBarEventArgs bcea = new RenderBarEventArgs(this, g, eBarRenderPart.CaptionText, wr);
                        OnPreRender(bcea);
                        if (!bcea.Cancel)
                        {
                            Font f = null;
                            try
                            {
                                // If the bold font cannot be created, the system menu font is used
                                // instead. Whichever font is used is disposed after drawing.
                                f = new Font(this.Font, FontStyle.Bold);
                            }
                            catch
                            {
                                f = System.Windows.Forms.SystemInformation.MenuFont;
                            }
                            eTextFormat fmt = eTextFormat.EndEllipsis | eTextFormat.SingleLine | eTextFormat.VerticalCenter;
                            if (this.captionTextColor.IsEmpty)
                            {
                                // Themed captions move the text down 1 pixel, matching the 1-pixel
                                // offset of the caption rectangle above.
                                if (UseThemedButtons())
                                    wr.Y += 1;
                                TextDrawingHelper.DrawText(g, this.Text, f, (IsActive || LayoutType == eLayoutType.Toolbar) ? pa.Colors.BarCaptionText : pa.Colors.BarCaptionInactiveText, wr, fmt);
                            }
                            else
                                TextDrawingHelper.DrawText(g, this.Text, f, this.captionTextColor, wr, fmt);
                            f.Dispose();
                        }
                    }
                }
                else
                    PaintGrip(pa);
            }
            else
            {
                // Docked (and any other state) with a rendered style and a renderer, when the bar
                // is unthemed or is a menu bar: the renderer draws the background. If the hook
                // cancels, or the back color is Transparent, only the grip is drawn.
                if (barState == eBarState.Docked && GradientBrushFactory.IsRenderedStyle(Style) && GetRenderer() != null && (!IsThemed || MenuBar))
                {
                    bea = new RenderBarEventArgs(this, g, eBarRenderPart.Background, this.DisplayRectangle);
                    OnPreRender(bea);
                    if (!bea.Cancel && BackColor != Color.Transparent)
                    {
                        ToolbarRendererEventArgs rea = new ToolbarRendererEventArgs(this, g, this.DisplayRectangle);
                        rea.ItemPaint = pa;
                        GetRenderer().DrawToolbarBackground(rea);
                    }
                    else
                        PaintGrip(pa);
                }
                else
                {
                    // This path creates and disposes its own pens, so the shared pen is released
                    // here. Setting it to null keeps the final check from disposing it again.
                    p.Dispose();
                    p = null;

                    // Stays true unless a background pre-render is cancelled. When false, the
                    // border below is skipped, but the background image and grip are still drawn.
                    bool renderCustom = true;

                    // The default backgrounds apply only when the item container has no background
                    // color of its own and the bar is not Transparent. Otherwise the container's
                    // BackColor is used, if it is set.
                    if (itemContainer.m_BackgroundColor.IsEmpty && BackColor != Color.Transparent)
                    {
                        if (IsThemed)
                        {
                            // The themed background is drawn in parent coordinates so that it
                            // lines up across all bars in the parent. For example, a bar at
                            // (10,30) draws a parent-sized rectangle starting at (−10,−30).
                            Rectangle wr = new Rectangle(-Location.X, -Location.Y, Parent.Width, Parent.Height);
                            ComboBoxRendering.ComboBoxRenderer themeRenderer = GetBackgroundRenderer();
                            themeRenderer.DrawBackground(g, ComboBoxPart.Field, ComboBoxState.Normal, wr);
                        }
                        else
                        {
                            System.Drawing.Drawing2D.SmoothingMode oldMode = g.SmoothingMode;
                            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
                            bea = new RenderBarEventArgs(this, g, eBarRenderPart.Background, this.ClientRectangle);
                            OnPreRender(bea);
                            if (!bea.Cancel)
                            {
                                if (MenuBar)
                                {
                                    // Menu bars use a gradient when a visible second color exists.
                                    // Failing that, gradient styles use the dock-site gradient in
                                    // parent coordinates at angle 0. Otherwise a solid fill is
                                    // used.
                                    if (!pa.Colors.MenuBarBackground2.IsEmpty && pa.Colors.MenuBarBackground2.A > 0)
                                    {
                                        System.Drawing.Drawing2D.LinearGradientBrush bb = GradientBrushFactory.CreateLinearBrush(this.ClientRectangle, pa.Colors.MenuBarBackground, pa.Colors.MenuBarBackground2, pa.Colors.MenuBarBackgroundGradientAngle);
                                        g.FillRectangle(bb, this.ClientRectangle);
                                        bb.Dispose();
                                    }
                                    else if (IsGradientStyle() && Parent != null && !pa.Colors.DockSiteBackColor2.IsEmpty && !pa.Colors.DockSiteBackColor.IsEmpty)
                                    {
                                        System.Drawing.Drawing2D.LinearGradientBrush bb = GradientBrushFactory.CreateLinearBrush(new Rectangle(-Left, -Top, Parent.Width, Parent.Height), pa.Colors.DockSiteBackColor, pa.Colors.DockSiteBackColor2, 0);
                                        g.FillRectangle(bb, -Left, -Top, Parent.Width, Parent.Height);
                                        bb.Dispose();
                                    }
                                    else
                                    {
                                        SolidBrush backBrush = new SolidBrush(pa.Colors.MenuBarBackground);
                                        try
                                        {
                                            g.FillRectangle(backBrush, this.DisplayRectangle);
                                        }
                                        finally
                                        {
                                            if (backBrush != null) backBrush.Dispose();
                                        }
                                    }
                                }
                                else
                                {
                                    // VS2005 dock containers with an explicit BackColor are filled
                                    // flat with it. With an empty BackColor they fall to the solid
                                    // bar color, because UsesBarBackground returns false for them.
                                    if (Style == eDotNetBarStyle.VS2005 && LayoutType == eLayoutType.DockContainer && !BackColor.IsEmpty)
                                    {
                                        BackgroundFiller.FillRectangle(g, this.ClientRectangle, BackColor, Color.Empty);
                                    }
                                    else if (UsesBarBackground())
                                    {
                                        BackgroundFiller.FillRectangle(g, this.ClientRectangle, pa.Colors.BarBackground, pa.Colors.BarBackground2, pa.Colors.BarBackgroundGradientAngle);
                                    }
                                    else
                                    {
                                        SolidBrush backBrush = new SolidBrush(pa.Colors.BarBackground);
                                        try
                                        {
                                            g.FillRectangle(backBrush, this.ClientRectangle);
                                        }
                                        finally
                                        {
                                            if (backBrush != null) backBrush.Dispose();
                                        }
                                    }
                                }
                            }
                            else
                                renderCustom = false;

                            g.SmoothingMode = oldMode;
                        }
                    }
                    else
                    {
                        // Reached when the container has its own background color or the bar is
                        // Transparent. Nothing is filled unless the container's BackColor is set.
                        if (itemContainer.BackColor.IsEmpty == false)
                        {
                            System.Drawing.Drawing2D.SmoothingMode oldMode = g.SmoothingMode;
                            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
                            bea = new RenderBarEventArgs(this, g, eBarRenderPart.Background, this.DisplayRectangle);
                            OnPreRender(bea);
                            if (!bea.Cancel)
                            {
                                SolidBrush backBrush = new SolidBrush(itemContainer.BackColor);
                                try
                                {
                                    g.FillRectangle(backBrush, this.DisplayRectangle);
                                }
                                finally
                                {
                                    if (backBrush != null) backBrush.Dispose();
                                }
                            }
                            else
                                renderCustom = false;
                            g.SmoothingMode = oldMode;
                        }
                    }

                    // A DockSite parent with a background image has that image drawn in parent
                    // coordinates, the same way as the themed background. Otherwise the bar's own
                    // background image is used.
                    if (Parent != null && Parent.BackgroundImage != null && Parent is DockSite)
                    {
                        Rectangle r = new Rectangle(-Location.X, -Location.Y, Parent.Width, Parent.Height);
                        DockSite ds = Parent as DockSite;
                        GradientBrushFactory.DrawBackgroundImage(g, r, ds.BackgroundImage, ds.BackgroundImagePosition, ds.BackgroundImageAlpha);
                    }
                    else
                        PaintBarBackgroundImage(pa.Graphics);

                    if (renderCustom)
                    {
                        // Gradient-style docked toolbars that are not themed, not a menu bar and
                        // not Transparent get a single bottom line as their border. All others get
                        // a border of borderType, drawn 2 pixels inside the client area.
                        if (IsGradientStyle() && !IsThemed && LayoutType == eLayoutType.Toolbar && !MenuBar && BarType == eBarType.Toolbar && BackColor != Color.Transparent)
                        {
                            p = new Pen(pa.Colors.BarDockedBorder, 1);
                            g.DrawLine(p, 0, Height - 1, Width, Height - 1);
                            p.Dispose();
                        }
                        else
                        {
                            Rectangle r = this.ClientRectangle;
                            r.Inflate(-2, -2);
                            GradientBrushFactory.DrawBorder(g, borderType, r, borderColor);
                        }
                    }
                    // Docked bars that do not use the renderer draw the grip after the border.
                    PaintGrip(pa);
                }
            }

            if (p != null)
                p.Dispose();

            // Paint bar's items
            itemContainer.Paint(pa);

            // The status bar resize grip is drawn after the items so it appears on top of them.
            if (barKind == eBarType.StatusBar && GrabHandleStyle == eGrabHandleStyle.ResizeHandle)
            {
                PaintGrip(pa);
            }

            g.SmoothingMode = oldSmooth;
            g.TextRenderingHint = oldTextRenderMode;

            // The event args are created only when a post-render handler exists. Those handlers
            // see the Graphics with the restored smoothing and text settings.
            if (this.HasPostRenderHandlers())
            {
                bea = new RenderBarEventArgs(this, g, eBarRenderPart.All, this.ClientRectangle);
                OnPostRender(bea);
            }
		}

        /// <summary>
        /// Invokes the handlers registered to run before a part of the bar is rendered.
        /// </summary>
        /// <param name="e">Paint event arguments.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnPreRender(RenderBarEventArgs e)
        {
            // Handlers can set Cancel to skip the part, or change Bounds. PaintDotNet reads Bounds
            // back for the close and customize buttons only.
            if (PreRenderHandler != null) PreRenderHandler(this, e);
        }
        /// <summary>
        /// Invokes the handlers registered to run after the bar is rendered.
        /// </summary>
        /// <param name="e">Paint event arguments.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnPostRender(RenderBarEventArgs e)
        {
            // Called once per paint, after the items and after the Graphics settings are restored.
            if (PostRenderHandler != null) PostRenderHandler(this, e);
        }
		#endregion

        #region Private Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool HasPostRenderHandlers()
        {
            // Lets PaintDotNet skip creating post-render arguments when nothing is listening.
            return PostRenderHandler != null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UsesBarBackground()
        {
            // Returns false only for VS2005 dock containers. Every other style and layout gets the
            // gradient bar background in the docked path.
            if (Style == eDotNetBarStyle.VS2005 && LayoutType == eLayoutType.DockContainer)
                return false;
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsPlainBackground()
        {
            // True when the bar is themed and the item container has no background color of its
            // own, the same pair of conditions under which the docked path draws the themed
            // background.
            if (IsThemed && itemContainer.m_BackgroundColor.IsEmpty) return true;
            return false;
        }
        #endregion
    }
}
