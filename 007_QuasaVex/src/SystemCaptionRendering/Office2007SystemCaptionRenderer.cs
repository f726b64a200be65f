/*
 * Paints a window caption's icon and its row of system buttons (help, minimize, restore or
 * maximize, close) using colors from an assigned color table. DrawSystemButtons lays the buttons
 * out left to right inside the caption item's display rectangle. For each button it picks a
 * default, mouse-over or pressed state table from the item's mouse state, then calls
 * PaintBackground followed by one glyph painter. The glyph painters share GetCenteredRect for
 * placement and put back the Graphics smoothing mode, and the clip or text hint where they change
 * them. ColorTable must be set before buttons are painted.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Design;
using QuasaVex;
using QuasaVex.Rendering;
using Drawing;

namespace SystemCaptionRendering
{
    internal class Office2007SystemCaptionRenderer : SystemCaptionItemRenderer, IColorTableProvider
    {
        /// <summary>
        /// Backing store for ColorTable. DrawSystemButtons reads its SystemButton member directly,
        /// so a null table there throws NullReferenceException.
        /// </summary>
        private Office2007ColorTable m_ColorTable;
        /// <summary>
        /// Gets or sets color table
        /// </summary>
        public Office2007ColorTable ColorTable
        {
            get
            {
                Office2007ColorTable value = m_ColorTable;
                return value;
            }
            set
            {
                m_ColorTable = value;
            }
        }

        /// <summary>
        /// Paints the caption icon.
        /// </summary>
        /// <param name="e">Arguments object.</param>
        public override void DrawCaptionIcon(SystemCaptionItemRendererEventArgs e)
        {
            Graphics g = e.Graphics;
            SystemCaptionItem sci = e.SystemCaptionItem;

            Rectangle drect = sci.DisplayRectangle;
            // Centers a 16x16 icon area in the display rectangle. For example, a 24x20 rectangle
            // is shifted by (4, 2); a rectangle smaller than 16 gets a negative offset, so the
            // icon spills past its edges.
            drect.Offset((drect.Width - 16) / 2, (drect.Height - 16) / 2);

            if (sci.Icon != null)
            {
                // Only when the runtime version matches these exact values is the icon drawn
                // through the native DrawIconEx on a raw device context; every other runtime takes
                // the Graphics.DrawIcon path below.
                if (Environment.Version.Major == 1 &&
                    Environment.Version.Minor == 0 &&
                    Environment.Version.Build <= 3705 &&
                    Environment.Version.Revision == 288)
                {
                    // The HDC locks the Graphics until it is released, so the release sits in
                    // finally and runs even if the native call throws.
                    IntPtr hdc = g.GetHdc();
                    try
                    {
                        NativeMethods.NativeMethods.DrawIconEx(hdc, drect.X, drect.Y, sci.Icon.Handle, drect.Width, drect.Height, 0, IntPtr.Zero, 3);
                    }
                    finally
                    {
                        g.ReleaseHdc(hdc);
                    }
                }
                else
                {
                    g.DrawIcon(sci.Icon, drect);
                }
            }
        }

        /// <summary>
        /// Paints the system buttons.
        /// </summary>
        /// <param name="e">Arguments object.</param>
        public override void DrawSystemButtons(SystemCaptionItemRendererEventArgs e)
        {
            bool GlassEnabled1 = e.GlassEnabled;
            // When glass is enabled nothing at all is painted here, including backgrounds and
            // glyphs.
            if (GlassEnabled1 == false)
            {
                Graphics g = e.Graphics;
                SystemCaptionItem sci = e.SystemCaptionItem;

                Office2007SystemButtonColorTable colorTable = m_ColorTable.SystemButton;

                Rectangle drect = sci.DisplayRectangle;
                // The current clip is kept here and put back after the last button, so the
                // narrower clip set below does not leak to later painting.
                Region clip = g.Clip;
                {
                    Rectangle clipRect = drect;
                    // The clip is one pixel taller than the display rectangle, so a bottom row
                    // drawn at Bottom (such as a border edge) is not cut off.
                    clipRect.Height += 1;
                    g.SetClip(clipRect);
                }

                Size buttonSize = sci.GetSystemButtonSize();
                // A button taller than the caption is replaced by a square as tall as the caption;
                // the reported width is discarded in that case.
                if (buttonSize.Height > drect.Height)
                    buttonSize = new Size(drect.Height, drect.Height);

                // Buttons start at the left edge and are centered vertically with integer
                // division. For example, a caption 24 high with 21-high buttons gives a top offset
                // of (24-21)/2 = 1.
                Rectangle btnRect = new Rectangle(drect.X, drect.Y + (drect.Height - buttonSize.Height) / 2, buttonSize.Width, buttonSize.Height);
                {
                    Office2007SystemButtonStateColorTable ct = colorTable.Default;
                    // First slot. Left to right it shows help. Right to left it shows the close
                    // glyph, and only when close is also visible.
                    if (sci.HelpVisible && (!sci.IsRightToLeft || sci.CloseVisible))
                    {
                        // Hover and pressed colors apply in left-to-right mode, or in
                        // right-to-left mode only if close is enabled; a disabled close button
                        // keeps the default table.
                        if (sci.CloseEnabled && sci.IsRightToLeft || sci.IsRightToLeft == false)
                        {
                            if (sci.GetMouseDownButton() == CaptionButtonStatus.Help && !sci.IsRightToLeft || sci.GetMouseDownButton() == CaptionButtonStatus.Close && sci.IsRightToLeft)
                                ct = colorTable.Pressed;
                            else if (sci.GetMouseOverButton() == CaptionButtonStatus.Help && !sci.IsRightToLeft || sci.GetMouseOverButton() == CaptionButtonStatus.Close && sci.IsRightToLeft)
                                ct = colorTable.MouseOver;
                        }
                        PaintBackground(g, btnRect, ct);

                        if (sci.IsRightToLeft == false)
                        {
                            PaintHelpGlyph(g, btnRect, ct);
                        }
                        else
                        {
                            PaintCloseGlyph(g, btnRect, ct, sci.CloseEnabled);
                        }

                        // Each painted button advances the next slot by its width plus a one-pixel
                        // gap; skipped slots take no space.
                        btnRect.Offset(btnRect.Width + 1, 0);
                    }

                    // Second slot. Left to right it shows minimize whenever minimize is visible.
                    // Right to left it shows the close glyph, tracking the Close mouse state,
                    // under the same enabled rule as the first slot.
                    if (sci.MinimizeVisible && sci.HelpVisible || sci.MinimizeVisible && !sci.HelpVisible && (!sci.IsRightToLeft || sci.CloseVisible && sci.IsRightToLeft))
                    {
                        ct = colorTable.Default;
                        if (sci.CloseEnabled && sci.IsRightToLeft || sci.IsRightToLeft == false)
                        {
                            if (sci.GetMouseDownButton() == CaptionButtonStatus.Minimize && !sci.IsRightToLeft || sci.GetMouseDownButton() == CaptionButtonStatus.Close && sci.IsRightToLeft)
                                ct = colorTable.Pressed;
                            else if (sci.GetMouseOverButton() == CaptionButtonStatus.Minimize && !sci.IsRightToLeft || sci.GetMouseOverButton() == CaptionButtonStatus.Close && sci.IsRightToLeft)
                                ct = colorTable.MouseOver;
                        }
                        PaintBackground(g, btnRect, ct);

                        if (sci.IsRightToLeft == false)
                        {
                            PaintMinimize(g, btnRect, ct);
                        }
                        else
                        {
                            PaintCloseGlyph(g, btnRect, ct, sci.CloseEnabled);
                        }

                        btnRect.Offset(btnRect.Width + 1, 0);
                    }

                    // Third slot. RestoreEnabled selects the restore glyph, which responds to the
                    // Restore mouse state; otherwise the maximize glyph is drawn, which responds
                    // to the Maximize state. Neither branch checks an enabled flag before applying
                    // hover or pressed colors.
                    if (sci.RestoreMaximizeVisible)
                    {
                        if (sci.RestoreEnabled)
                        {
                            ct = colorTable.Default;
                            if (sci.GetMouseDownButton() == CaptionButtonStatus.Restore)
                                ct = colorTable.Pressed;
                            else if (sci.GetMouseOverButton() == CaptionButtonStatus.Restore)
                                ct = colorTable.MouseOver;

                            PaintBackground(g, btnRect, ct);
                            PaintRestoreGlyph(g, btnRect, ct);
                        }
                        else
                        {
                            ct = colorTable.Default;
                            if (sci.GetMouseDownButton() == CaptionButtonStatus.Maximize)
                                ct = colorTable.Pressed;
                            else if (sci.GetMouseOverButton() == CaptionButtonStatus.Maximize)
                                ct = colorTable.MouseOver;
                            PaintBackground(g, btnRect, ct);
                            PaintMaximizeGlyph(g, btnRect, ct);
                        }
                        btnRect.Offset(btnRect.Width + 1, 0);
                    }

                    // Last slot. Left to right it shows close. Right to left it shows minimize
                    // when help is hidden and help otherwise. In both right-to-left cases it
                    // follows the Minimize mouse state.
                    if (sci.CloseVisible && !sci.IsRightToLeft || sci.HelpVisible == false && sci.MinimizeVisible && sci.IsRightToLeft || sci.HelpVisible && sci.IsRightToLeft)
                    {
                        ct = colorTable.Default;
                        // In right-to-left mode hover and pressed colors always apply here; in
                        // left-to-right mode only when close is enabled. The enabled flag still
                        // reaches PaintCloseGlyph for the faded look.
                        if (sci.CloseEnabled && sci.IsRightToLeft == false || sci.IsRightToLeft)
                        {
                            if (sci.GetMouseDownButton() == CaptionButtonStatus.Close && !sci.IsRightToLeft || sci.GetMouseDownButton() == CaptionButtonStatus.Minimize && sci.IsRightToLeft)
                                ct = colorTable.Pressed;
                            else if (sci.GetMouseOverButton() == CaptionButtonStatus.Close && !sci.IsRightToLeft || sci.GetMouseOverButton() == CaptionButtonStatus.Minimize && sci.IsRightToLeft)
                                ct = colorTable.MouseOver;
                        }
                        PaintBackground(g, btnRect, ct);

                        if (sci.IsRightToLeft == false)
                        {
                            PaintCloseGlyph(g, btnRect, ct, sci.CloseEnabled);
                        }
                        else
                        {
                            if (sci.HelpVisible == false)
                                PaintMinimize(g, btnRect, ct);
                            else
                                PaintHelpGlyph(g, btnRect, ct);
                        }
                    }

                    g.Clip = clip;
                }
            }
        }

        /// <summary>
        /// Paints the back of the button.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="drect">Button bounds.</param>
        /// <param name="colorTable">Colors used to paint button.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void PaintBackground(Graphics g, Rectangle drect, Office2007SystemButtonStateColorTable colorTable)
        {
            // Corner value passed as the last argument to both border calls below.
            int armRadius = 2;

            Rectangle buttonOuterBorderRect = drect;
            // With an outer border, the fills shrink by one pixel on each side so they sit inside
            // it. buttonOuterBorderRect keeps the full size for the border itself.
            if (colorTable.OuterBorder.IsEmpty == false)
                drect.Inflate(-1, -1);

            // Top half height uses integer division. For a 21-high fill area the top gets 10 rows
            // and the bottom the remaining 11.
            Rectangle rect = new Rectangle(drect.X, drect.Y, drect.Width, drect.Height / 2);

            /* top half of button base */
            if (colorTable.TopBackground.IsEmpty == false)
                BackgroundFiller.PaintItemLinearGradientBackground(g, rect, colorTable.TopBackground);

            /* bottom half of button base */
            Region oldClip = g.Clip;
            if (colorTable.BottomBackground.IsEmpty == false)
            {
                // The bottom fill starts where the top half ended and takes whatever height is
                // left, so the two halves cover the area without a gap even for odd heights.
                rect.Y += rect.Height;
                rect.Height = drect.Height - rect.Height;
                BackgroundFiller.PaintItemLinearGradientBackground(g, rect, colorTable.BottomBackground);
            }

            /* top half pearl */
            if (colorTable.TopHighlight.IsEmpty == false)
            {
                // The top highlight covers the upper half. The ellipse built from it in
                // PaintEllipseBackground is twice as tall, so the center point passed here, the
                // bottom middle of this half, is also the ellipse's center.
                Rectangle HighlightRect = drect;
                HighlightRect.Height /= 2;
                PaintEllipseBackground(g, colorTable.TopHighlight, HighlightRect, new PointF(HighlightRect.X + HighlightRect.Width / 2, HighlightRect.Bottom));
            }

            /* bottom half pearl */
            if (colorTable.BottomHighlight.IsEmpty == false)
            {
                Rectangle HighlightRect = drect;
                HighlightRect.Height /= 2;
                // The bottom highlight is moved to the lower half; its center point is again that
                // half's bottom middle, which matches the doubled ellipse's center.
                HighlightRect.Y += drect.Height - HighlightRect.Height;
                PaintEllipseBackground(g, colorTable.BottomHighlight, HighlightRect, new PointF(HighlightRect.X + HighlightRect.Width / 2, HighlightRect.Bottom));
            }

            /* outer border */
            if (colorTable.OuterBorder.IsEmpty == false)
            {
                BackgroundFiller.PaintRectangleRelative(g, buttonOuterBorderRect, colorTable.OuterBorder, 1, armRadius);
                // The inner border is drawn one pixel inside the outer border. With no outer
                // border it uses the full button rectangle.
                buttonOuterBorderRect.Inflate(-1, -1);
            }

            /* inner border */
            if (colorTable.InnerBorder.IsEmpty == false)
            {
                BackgroundFiller.PaintRectangleRelative(g, buttonOuterBorderRect, colorTable.InnerBorder, 1, armRadius);
            }
        }

        /// <summary>
        /// Fills HighlightRect with a radial path gradient. The ellipse is twice as tall as the
        /// rectangle, and only the part inside the rectangle is painted, which yields half of the
        /// ellipse.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PaintEllipseBackground(Graphics g, LinearGradientColorTable colorTable, Rectangle HighlightRect, PointF CenterPoint)
        {
            Rectangle HighlightRect2 = new Rectangle(HighlightRect.X, HighlightRect.Y, HighlightRect.Width, HighlightRect.Height * 2);
            GraphicsPath pathHighlight = new GraphicsPath();
            pathHighlight.AddEllipse(HighlightRect2);
            PathGradientBrush brushHighlight = new PathGradientBrush(pathHighlight);
            // The center point takes colorTable.Start and the ellipse edge takes colorTable.End.
            brushHighlight.CenterColor = colorTable.Start;
            brushHighlight.SurroundColors = new Color[] { colorTable.End };
            brushHighlight.CenterPoint = CenterPoint;
            Blend blend = new Blend();
            // The blend maps position along the gradient to mixing factor: the factor reaches 0.5
            // at position 0.4 and 1.0 at the end.
            blend.Factors = new float[] { 0.0f, 0.5f, 1.0f };
            blend.Positions = new float[] { 0.0f, 0.4f, 1.0f };
            brushHighlight.Blend = blend;
            g.FillRectangle(brushHighlight, HighlightRect);
            // The brush and path are disposed by hand here because they are not in using blocks.
            brushHighlight.Dispose();
            pathHighlight.Dispose();
        }

        /// <summary>
        /// Paints minimize button.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="drect">Button bounds.</param>
        /// <param name="colorTable">Colors used to paint button.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void PaintMinimize(Graphics g, Rectangle drect, Office2007SystemButtonStateColorTable colorTable)
        {
            SmoothingMode oldSmoothingMode = g.SmoothingMode;
            // Default smoothing keeps the one-pixel lines crisp; the caller's mode is restored at
            // the end.
            g.SmoothingMode = SmoothingMode.Default;

            // Three stacked 7-pixel lines form the glyph: dark shade on top, foreground start
            // color in the middle, light shade on the bottom.
            Size succeededSize = new Size(7, 3);
            Rectangle rect = GetCenteredRect(drect, succeededSize);

            BackgroundFiller.PaintLine(g, rect.X, rect.Y, rect.Right, rect.Y, colorTable.DarkShade, 1);

            rect.Offset(0, 1);
            BackgroundFiller.PaintLine(g, rect.X, rect.Y, rect.Right, rect.Y, colorTable.Foreground.Start, 1);

            rect.Offset(0, 1);
            BackgroundFiller.PaintLine(g, rect.X, rect.Y, rect.Right, rect.Y, colorTable.LightShade, 1);

            g.SmoothingMode = oldSmoothingMode;
        }

        /// <summary>
        /// Gets rectangle within bounds rectangle centred that of the smaller size.
        /// </summary>
        /// <param name="bounds">Bounds rectangle.</param>
        /// <param name="succeededSize">Size of the rectangle.</param>
        /// <returns>Rectangle centered in the bounds.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Rectangle GetCenteredRect(Rectangle bounds, Size succeededSize)
        {
            Rectangle rect;
            // Bounds shorter than 10 give Rectangle.Empty, so a glyph painter then draws relative
            // to (0, 0).
            if (bounds.Height < 10)
                rect = Rectangle.Empty;
            else
                rect = new Rectangle(bounds.X + (bounds.Width - succeededSize.Width) / 2, bounds.Bottom - (bounds.Height / 4) - succeededSize.Height, succeededSize.Width, succeededSize.Height);
            return rect;
        }

        /// <summary>
        /// Paints restore button.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="drect">Button bounds.</param>
        /// <param name="colorTable">Colors used to paint button.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void PaintRestoreGlyph(Graphics g, Rectangle drect, Office2007SystemButtonStateColorTable colorTable)
        {
            SmoothingMode oldSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.Default;

            Size size = new Size(9, 8);
            Rectangle rect = GetCenteredRect(drect, size);

            // Front window square: 7x7, one pixel below the top of the 9x8 glyph area.
            Rectangle restoreRect = new Rectangle(rect.X, rect.Y + 1, 7, 7);
            Region clip = g.Clip;
            // Draws two overlapping squares. After the front square is drawn, its area is excluded
            // from the clip, and the next square is offset 2 right and 1 up. The back square is
            // therefore drawn only where the front one does not cover it.
            for (int i = 0; i < 2; i++)
            {
                // Outline in the foreground colors, starting one row below the top. The row above
                // is filled by the dark-shade line that follows.
                BackgroundFiller.PaintRectangle(g, new Rectangle(restoreRect.X, restoreRect.Y + 1, restoreRect.Width, restoreRect.Height - 1), colorTable.Foreground, 1);
                BackgroundFiller.PaintLine(g, restoreRect.X, restoreRect.Y, restoreRect.Right - 1, restoreRect.Y, colorTable.DarkShade, 1);
                BackgroundFiller.PaintLine(g, restoreRect.X + 1, restoreRect.Y + 2, restoreRect.Right - 2, restoreRect.Y + 2, colorTable.LightShade, 1);
                BackgroundFiller.PaintLine(g, restoreRect.X + 1, restoreRect.Y + 2, restoreRect.Right - 2, restoreRect.Y + 2, colorTable.LightShade, 1);
                g.SetClip(restoreRect, CombineMode.Exclude);
                restoreRect.Offset(2, -1);
            }
            // A saved null clip is handled by resetting the clip instead of assigning null.
            if (clip != null)
                g.Clip = clip;
            else
                g.ResetClip();
            g.SmoothingMode = oldSmoothingMode;
        }

        /// <summary>
        /// Paints maximize button.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="drect">Button bounds.</param>
        /// <param name="colorTable">Colors used to paint button.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void PaintMaximizeGlyph(Graphics g, Rectangle drect, Office2007SystemButtonStateColorTable colorTable)
        {
            SmoothingMode oldSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.Default;

            Size size = new Size(9, 8);
            // Glyph area is 9x8. Top row is dark shade and the second row is the foreground start
            // color, forming a thick title bar.
            Rectangle rect = GetCenteredRect(drect, size);

            BackgroundFiller.PaintLine(g, rect.X, rect.Y, rect.Right - 1, rect.Y, colorTable.DarkShade, 1);

            rect.Y += 1;
            rect.Height -= 1;
            BackgroundFiller.PaintLine(g, rect.X, rect.Y, rect.Right - 1, rect.Y, colorTable.Foreground.Start, 1);

            // After two one-row steps the remaining rect is 6 high. The outline uses 5 rows of it,
            // and the light shade line goes on its last row. For an area starting at y this is y +
            // 7.
            rect.Y += 1; rect.Height -= 1;
            Rectangle rect2 = rect; rect2.Height -= 1;
            BackgroundFiller.PaintRectangle(g, rect2, colorTable.Foreground, 1);

            BackgroundFiller.PaintLine(g, rect.X, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1, colorTable.LightShade, 1);

            g.SmoothingMode = oldSmoothingMode;
        }

        /// <summary>
        /// Paints close button.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="drect">Button bounds.</param>
        /// <param name="colorTable">Colors used to paint button.</param>
        /// <param name="enabled">Value indicating whether button should be drawn in the enabled state color(s)</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void PaintCloseGlyph(Graphics g, Rectangle drect, Office2007SystemButtonStateColorTable colorTable, bool enabled)
        {
            SmoothingMode oldSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.Default;

            // The glyph area is 11x9. The cross itself is drawn in rect, which is one pixel
            // narrower on each side and one row shorter (9x8). rect2 keeps the full area for the
            // light shade line under the cross.
            Size size = new Size(11, 9);
            Rectangle rect2 = GetCenteredRect(drect, size);
            Rectangle rect = rect2;
            rect.Inflate(-1, 0);
            rect.Height -= 1;

            using (GraphicsPath qpath = new GraphicsPath())
            {
                // The outline traces an X with two-pixel-wide arms inside a 9x8 box: top edge
                // notches at x 2 to 6, the middle pinches to x 3..5 at rows 3 and 4, and the
                // bottom notches again at row 7.
                qpath.AddLine(rect.X + 0, rect.Y + 0, rect.X + 2, rect.Y + 0);
                qpath.AddLine(rect.X + 2, rect.Y + 0, rect.X + 4, rect.Y + 2);
                qpath.AddLine(rect.X + 4, rect.Y + 2, rect.X + 6, rect.Y + 0);
                qpath.AddLine(rect.X + 6, rect.Y + 0, rect.X + 8, rect.Y + 0);
                qpath.AddLine(rect.X + 8, rect.Y + 0, rect.X + 5, rect.Y + 3);
                qpath.AddLine(rect.X + 5, rect.Y + 4, rect.X + 8, rect.Y + 7);
                qpath.AddLine(rect.X + 8, rect.Y + 7, rect.X + 6, rect.Y + 7);
                qpath.AddLine(rect.X + 6, rect.Y + 7, rect.X + 4, rect.Y + 5);
                qpath.AddLine(rect.X + 4, rect.Y + 5, rect.X + 2, rect.Y + 7);
                qpath.AddLine(rect.X + 2, rect.Y + 7, rect.X + 0, rect.Y + 7);
                qpath.AddLine(rect.X + 0, rect.Y + 7, rect.X + 3, rect.Y + 4);
                qpath.AddLine(rect.X + 3, rect.Y + 3, rect.X + 0, rect.Y + 0);

                if (enabled)
                {
                    BackgroundFiller.PaintFill(g, qpath, colorTable.Foreground);
                    BackgroundFiller.PaintBorder(g, qpath, colorTable.Foreground, 1);
                }
                else
                {
                    // When disabled, each foreground gradient color is redrawn at alpha 128; empty
                    // colors are kept empty and the gradient angle is unchanged.
                    LinearGradientColorTable nColorTable = new LinearGradientColorTable(colorTable.Foreground.Start.IsEmpty ? colorTable.Foreground.Start : Color.FromArgb(128, colorTable.Foreground.Start), colorTable.Foreground.End.IsEmpty ? colorTable.Foreground.End : Color.FromArgb(128, colorTable.Foreground.End), colorTable.Foreground.GradientAngle);
                    BackgroundFiller.PaintFill(g, qpath, nColorTable);
                    BackgroundFiller.PaintBorder(g, qpath, nColorTable, 1);
                }
            }

            // Dark shade traces the same four top segments as the start of the path, darkening the
            // cross's upper edge; its alpha is halved when disabled.
            if (colorTable.DarkShade.IsEmpty == false)
                using (Pen p = new Pen(enabled ? colorTable.DarkShade : Color.FromArgb(128, colorTable.DarkShade), 1.0f))
                {
                    g.DrawLine(p, rect.X + 0, rect.Y + 0, rect.X + 2, rect.Y + 0);
                    g.DrawLine(p, rect.X + 2, rect.Y + 0, rect.X + 4, rect.Y + 2);
                    g.DrawLine(p, rect.X + 4, rect.Y + 2, rect.X + 6, rect.Y + 0);
                    g.DrawLine(p, rect.X + 6, rect.Y + 0, rect.X + 8, rect.Y + 0);
                }

            // Light shade runs along row 8 of the full 11-wide area, one row below the cross's
            // bottom (row 7 of rect), with a dip up to row 6 in the middle.
            if (colorTable.LightShade.IsEmpty == false)
                using (Pen p = new Pen(enabled ? colorTable.LightShade : Color.FromArgb(128, colorTable.LightShade), 1.0f))
                {
                    g.DrawLine(p, rect2.X + 0, rect2.Y + 8, rect2.X + 3, rect2.Y + 8);
                    g.DrawLine(p, rect2.X + 3, rect2.Y + 8, rect2.X + 5, rect2.Y + 6);
                    g.DrawLine(p, rect2.X + 5, rect2.Y + 6, rect2.X + 7, rect2.Y + 8);
                    g.DrawLine(p, rect2.X + 7, rect2.Y + 8, rect2.X + 10, rect2.Y + 8);
                }

            g.SmoothingMode = oldSmoothingMode;
        }

        /// <summary>
        /// Paints help button.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="drect">Button bounds.</param>
        /// <param name="colorTable">Colors used to paint button.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void PaintHelpGlyph(Graphics g, Rectangle drect, Office2007SystemButtonStateColorTable colorTable)
        {
            SmoothingMode oldSmoothingMode = g.SmoothingMode;
            // Both smoothing and text rendering hints are changed below, so both are saved and put
            // back at the end.
            System.Drawing.Text.TextRenderingHint oldTextRenderingHint = g.TextRenderingHint;

            g.SmoothingMode = SmoothingMode.Default;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            using (Font f = new Font(SystemFonts.DefaultFont, FontStyle.Bold))
            {
                // The measured text size is widened by 4 and shortened by 2 before centering; the
                // glyph string is drawn into this rectangle.
                Size size = Runtime.TextDrawingHelper.MeasureTextSize(g, "□", f);
                size.Width += 4;
                size.Height -= 2;
                Rectangle rect = GetCenteredRect(drect, size);

                // The string is drawn twice: first offset by (1, 1) in the light shade, then at
                // the original spot in the foreground start color. This leaves a one-pixel shadow
                // to the lower right.
                rect.Offset(1, 1);
                using (SolidBrush sb = new SolidBrush(colorTable.LightShade))
                    g.DrawString("□", f, sb, rect);
                rect.Offset(-1, -1);
                using (SolidBrush sb = new SolidBrush(colorTable.Foreground.Start))
                    g.DrawString("□", f, sb, rect);
            }

            g.SmoothingMode = oldSmoothingMode;
            g.TextRenderingHint = oldTextRenderingHint;
        }
    }
}
