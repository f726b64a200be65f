/*
 * Paints a ribbon tab group header in the Office 2007 style: a blended background, a highlight
 * ellipse, a bottom line, side borders that fade down over the group, and the group title.
 * GetColorTable looks up the group's colors by custom name, then by the name of its Color value,
 * then takes the first entry if there is one; PaintGroup draws nothing when no table is found.
 * With glass enabled, the background and a glowing title are rendered through GDI into a 32-bit
 * memory bitmap and then transferred onto the target. Without glass, the group's ElementStyle
 * paints the title with its colors temporarily overridden. The ColorTable property must be set
 * before PaintGroup runs.
 */
namespace Office2007.RibbonTabGroup
{
    using QuasaVex;
    using QuasaVex.Rendering;
    using Drawing;
    using Interop;
    using Ribbon.TabGroupBase;
    using ThemeSettings;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    internal class Office2007RibbonTabGroupRenderer : RibbonTabGroupRendererBase, IColorTableProvider
    {
        private Office2007ColorTable colorTable;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PaintGroup(RibbonTabGroupRendererEventArgs e)
        {
            Graphics g = e.Graphics;
            Office2007RibbonTabGroupColorTable table = this.GetColorTable(e.RibbonTabItemGroup);
            if (table == null)
            {
                return;
            }
            // With glass enabled, a cached paint skips the group entirely.
            if (e.ItemPaintArgs.GlassEnabled)
            {
                if (e.ItemPaintArgs.CachedPaint)
                {
                    return;
                }
                // The background is painted on the target and again into the memory bitmap, so the
                // text glow is drawn over matching pixels before BitBlt transfers the bitmap to
                // the title area.
                this.PaintGroupBackground(g, table, e.Bounds, e.GroupBounds, true);
                System.Drawing.Rectangle bounds = e.Bounds;
                // The title area leaves out the bottom 2 pixels. The memory copy passes Height + 2
                // so that, after PaintGroupBackground's own 2-pixel reduction, its fill matches
                // the bitmap exactly.
                bounds.Height -= 2;
                // The HDC is released in the outer finally. While it is held, the Graphics object
                // must not be used, so all drawing until then goes through the memory DC.
                IntPtr hdc = g.GetHdc();
                Font font = e.GroupFont;
                string text = e.RibbonTabItemGroup.GroupTitle;
                TextFormatFlags format = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
                try
                {
                    IntPtr memDC = NativeMethods.CreateCompatibleDC(hdc);
                    try
                    {
                        NativeMethods.BitmapInfoHeader info = new NativeMethods.BitmapInfoHeader();
                        info.biWidth = bounds.Width;
                        // A negative height makes the DIB top-down, so row 0 is the top of the
                        // title area and lines up with textBounds at (0, 0).
                        info.biHeight = -bounds.Height;
                        info.biPlanes = 1;
                        info.biBitCount = 32;
                        // The native calls expect each structure's own byte size in its size
                        // field, so the size is taken from Marshal.SizeOf.
                        info.biSize = Marshal.SizeOf(info);
                        IntPtr dib = NativeMethods.CreateDIBSection(hdc, info, 0u, 0, IntPtr.Zero, 0u);
                        IntPtr oldBitmap = NativeMethods.SelectObject(memDC, dib);
                        IntPtr hFont = font.ToHfont();
                        IntPtr oldFont = NativeMethods.SelectObject(memDC, hFont);
                        ThemeRenderer.ThemeRect textBounds = new ThemeRenderer.ThemeRect(new System.Drawing.Rectangle(0, 0, bounds.Width, bounds.Height));
                        VisualStyleRenderer renderer = new VisualStyleRenderer(VisualStyleElement.Window.Caption.Active);
                        ThemeRenderer.ExtraTextFlags options = new ThemeRenderer.ExtraTextFlags();
                        // The title is drawn in the ControlText color with a 10-pixel glow, using
                        // the active window caption theme part.
                        options.GlowSize = 10;
                        options.TextColor = new ThemeRenderer.ThemeColor(SystemColors.ControlText);
                        options.Flags = 0x2801;
                        options.Size = Marshal.SizeOf(options);
                        using (Graphics memGraphics = Graphics.FromHdc(memDC))
                        {
                            this.PaintGroupBackground(memGraphics, table, new System.Drawing.Rectangle(0, 0, bounds.Width, bounds.Height + 2), new System.Drawing.Rectangle(0, 0, bounds.Width, bounds.Height + 2), true);
                        }
                        // Length -1 passes the whole string. The text goes into the memory DC at
                        // (0, 0), and the bitmap is then transferred to the title area's position
                        // on the target.
                        ThemeRenderer.DrawThemeTextEx(renderer.Handle, memDC, 0, 0, text, -1, (int) format, ref textBounds, ref options);
                        NativeMethods.BitBlt(hdc, bounds.Left, bounds.Top, bounds.Width, bounds.Height, memDC, 0, 0, 0x00CC0020u);
                        // The old font and bitmap are selected back into the memory DC before the
                        // font and DIB are deleted, because GDI objects still selected into a DC
                        // can't be freed; the DC itself is deleted in the finally.
                        NativeMethods.SelectObject(memDC, oldFont);
                        NativeMethods.SelectObject(memDC, oldBitmap);
                        NativeMethods.DeleteObject(hFont);
                        NativeMethods.DeleteObject(dib);
                    }
                    finally
                    {
                        NativeMethods.DeleteDC(memDC);
                    }
                }
                finally
                {
                    g.ReleaseHdc(hdc);
                }
            }
            else
            {
                this.PaintGroupBackground(g, table, e.Bounds, e.GroupBounds, false);
                ElementStyle style = e.RibbonTabItemGroup.Style;
                Color textColor = style.TextColor;
                Color textShadowColor = style.TextShadowColor;
                Point textShadowOffset = style.TextShadowOffset;
                // The shared group style is changed only for this call: inside FreezeSet(true) and
                // FreezeSet(false), the text takes the table's Text color with no shadow, and the
                // saved color, shadow color and offset are restored afterwards.
                style.FreezeSet(true);
                style.TextColor = table.Text;
                style.TextShadowColor = Color.Empty;
                style.TextShadowOffset = Point.Empty;
                ElementStyleDisplayInfo info = new ElementStyleDisplayInfo(style, e.Graphics, e.Bounds);
                ElementStyleDisplay.PaintText(info, e.RibbonTabItemGroup.GroupTitle, e.GroupFont, false, e.RibbonTabItemGroup.Style.GetTextFormat() | eTextFormat.VerticalCenter);
                style.TextColor = textColor;
                style.TextShadowColor = textShadowColor;
                style.TextShadowOffset = textShadowOffset;
                style.FreezeSet(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Office2007RibbonTabGroupColorTable GetColorTable(RibbonTabItemGroup g)
        {
            Office2007RibbonTabGroupColorTable table = null;
            // The custom name is tried only when it is not empty. If the lookups by name give
            // null, the first table is used, and an empty collection yields null.
            if (g.CustomColorName != "")
            {
                table = this.colorTable.RibbonTabGroupColors[g.CustomColorName];
            }
            if (table == null)
            {
                table = this.colorTable.RibbonTabGroupColors[Enum.GetName(typeof(eRibbonTabGroupColor), g.Color)];
            }
            if ((table == null) && (this.colorTable.RibbonTabGroupColors.Count > 0))
            {
                table = this.colorTable.RibbonTabGroupColors[0];
            }
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PaintGroupBackground(Graphics g, Office2007RibbonTabGroupColorTable c, System.Drawing.Rectangle bounds, System.Drawing.Rectangle groupBounds, bool glowEnabled)
        {
            if (c != null)
            {
                System.Drawing.Rectangle rectangle = bounds;
                // The fill area leaves 2 pixels at the bottom, where the dark line is drawn at
                // rectangle.Bottom, and 1 pixel at the right.
                rectangle.Height -= 2;
                System.Drawing.Rectangle rect = rectangle;
                rect.Width--;
                // The Background colors are blended vertically at positions 0, 0.1 and 0.9; with
                // glow enabled the middle factor is 0.4 instead of 0.7.
                BackgroundFiller.FillBlendRectangle(g, rect, c.Background.Start, c.Background.End, 90, new float[] { 0f, 0.1f, 0.9f }, new float[] { 0f, glowEnabled ? 0.4f : 0.7f, 1f });
                if (((!c.BackgroundHighlight.IsEmpty && (rectangle.Width > 0)) && (rectangle.Height > 0)))
                {
                    // The highlight ellipse is 7 widths wide, starts 3 widths to the left so it is
                    // centered on the header, and is 4.5 heights tall; its center point sits on
                    // the header's bottom edge. For a 100 by 20 rectangle at (0, 0) that gives an
                    // ellipse at (-300, 0), 700 by 90, centered at (50, 20).
                    System.Drawing.Rectangle rectangle3 = new System.Drawing.Rectangle(rectangle.X - (rectangle.Width * 3), rectangle.Y, rectangle.Width * 7, (int) (rectangle.Height * 4.5f));
                    GraphicsPath path = new GraphicsPath();
                    path.AddEllipse(rectangle3);
                    PathGradientBrush brush = new PathGradientBrush(path);
                    brush.CenterColor = c.BackgroundHighlight.Start;
                    brush.SurroundColors = new Color[] { c.BackgroundHighlight.End };
                    brush.CenterPoint = new PointF((float) (rectangle3.X + (rectangle3.Width / 2)), (float) rectangle.Bottom);
                    // From the ellipse's edge (position 0) to its center (position 1), the center
                    // color stays at factor 0.05 until 0.8 and then rises fully, so the highlight
                    // gathers in a small area near the center.
                    Blend blend = new Blend {
                        Factors = new float[] { 0f, 0.05f, 1f },
                        Positions = new float[] { 0f, 0.8f, 1f }
                    };
                    brush.Blend = blend;
                    path.Dispose();
                    // Only the fill rectangle is painted, so the highlight shows as a glow rising
                    // from the header's bottom middle.
                    g.FillRectangle(brush, rect);
                    brush.Dispose();
                    path.Dispose();
                }
                // A one-pixel line in a darkened highlight start color, at alpha 0x40 (64 of 255),
                // runs along the row just below the fill.
                using (Pen pen = new Pen(Color.FromArgb(0x40, ControlPaint.Dark(c.BackgroundHighlight.Start))))
                {
                    g.DrawLine(pen, rectangle.X, rectangle.Bottom, rectangle.Right - 1, rectangle.Bottom);
                }
                // The side borders use the full bounds: one-pixel Border columns at the group's
                // left and right edges over the header height, then Border.End fades to
                // transparent down the rest of the group. For a 24-pixel header in a 100-pixel
                // group, each fade is 76 pixels long.
                rectangle = bounds;
                SmoothingMode smoothingMode = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.Default;
                System.Drawing.Rectangle rectangle4 = groupBounds;
                BackgroundFiller.FillRectangle(g, new System.Drawing.Rectangle(rectangle4.X, rectangle.Y, 1, rectangle.Height), c.Border);
                BackgroundFiller.FillRectangle(g, new System.Drawing.Rectangle(rectangle4.Right - 1, rectangle.Y, 1, rectangle.Height), c.Border);
                BackgroundFiller.FillGradientRectangle(g, new System.Drawing.Rectangle(rectangle4.X, rectangle.Bottom - 1, 1, rectangle4.Height - rectangle.Height), c.Border.End, Color.Transparent, 90);
                BackgroundFiller.FillGradientRectangle(g, new System.Drawing.Rectangle(rectangle4.Right - 1, rectangle.Bottom - 1, 1, rectangle4.Height - rectangle.Height), c.Border.End, Color.Transparent, 90);
                g.SmoothingMode = smoothingMode;
            }
        }

        public Office2007ColorTable ColorTable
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
    }
}
