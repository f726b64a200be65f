/*
 * Routes text drawing and measuring to one of two back ends and translates the eTextFormat flags
 * for each. A static constructor chooses the default StringFormat template for four UI languages.
 * In DrawText and MeasureTextBounds the Vertical flag forces the Graphics.DrawString/MeasureString
 * path even when UseTextRenderer is set. The static flags are shared process-wide, so changing
 * them affects every later call.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using StringLookup;
using QuasaVex;

namespace Runtime
{
    /// <summary>
    /// Draws and measures text with GDI+ (Graphics.DrawString) or GDI (TextRenderer), chosen by
    /// UseTextRenderer. It also converts eTextFormat to StringFormat or TextFormatFlags.
    /// </summary>
    internal class TextDrawingHelper
    {
        /// <summary>
        /// Checked only in DrawStringText. The TextRenderer branch of DrawText does not look at it.
        /// </summary>
        public static bool IsDrawingEnabled = true;
        public static bool UseTextRenderer = false;
        /// <summary>
        /// When true, ToStringFormat starts from StringFormat.GenericDefault instead of
        /// GenericTypographic.
        /// </summary>
        internal static bool UseGenericDefaultFormat = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TextDrawingHelper()
        {
            // If the culture's two-letter language code equals one of four codes from the string
            // table, every StringFormat built later uses the generic default template.
            string language = Application.CurrentCulture.TwoLetterISOLanguageName;
            if (language == StringTable.j0hS9gXoq(33560) || language == StringTable.j0hS9gXoq(33568) || language == StringTable.j0hS9gXoq(33576) || language == StringTable.j0hS9gXoq(33584))
            {
                UseGenericDefaultFormat = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawTextAt(Graphics g, string text, Font font, Color color, int x, int y, eTextFormat flags)
        {
            // A zero width and height give the text no layout box to wrap or align in, so it is
            // placed from point (x, y).
            DrawText(g, text, font, color, new Rectangle(x, y, 0, 0), flags);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawText(Graphics g, string text, Font font, Color color, Rectangle layoutRectangle, eTextFormat flags)
        {
            // Vertical text goes through GDI+ even when UseTextRenderer is set, so the
            // TextRenderer branch never receives the Vertical flag.
            if (!UseTextRenderer || ((flags & eTextFormat.Vertical) != 0))
            {
                DrawStringText(g, text, font, color, layoutRectangle, flags);
            }
            else
            {
                // This branch draws regardless of IsDrawingEnabled or an empty color.
                TextRenderer.DrawText(g, text, font, layoutRectangle, color, ToTextRendererFlags(flags));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawStringText(Graphics g, string text, Font font, Color color, Rectangle layoutRectangle, eTextFormat flags)
        {
            // Color.Empty counts as "draw nothing", and the method returns before any brush is
            // created.
            if (color.IsEmpty || !IsDrawingEnabled)
            {
                return;
            }
            using (SolidBrush textBrush = new SolidBrush(color))
            {
                g.DrawString(text, font, textBrush, layoutRectangle, ToStringFormat(flags));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Size MeasureTextSize(Graphics g, string text, Font font)
        {
            // Size.Empty sets no size limit. eTextFormat.Default makes ToStringFormat return its
            // template copy with no wrap, trimming or prefix settings added.
            Size result = MeasureTextBounds(g, text, font, Size.Empty, eTextFormat.Default);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Size MeasureWrappedText(Graphics g, string text, Font font, int availableWidth, eTextFormat flags)
        {
            // The width is limited and the height is 0. Wrapping still depends on flags: without
            // WordBreak, ToStringFormat sets NoWrap in the GDI+ path.
            Size result = MeasureTextBounds(g, text, font, new Size(availableWidth, 0), flags);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Size MeasureWrappedTextDefault(Graphics g, string text, Font font, int availableWidth)
        {
            // With Default flags, the GDI+ path skips the NoWrap step in ToStringFormat, so the
            // template's own wrapping behaviour applies.
            Size result = MeasureTextBounds(g, text, font, new Size(availableWidth, 0), eTextFormat.Default);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Size MeasureTextBounds(Graphics g, string text, Font font, Size availableSize, eTextFormat flags)
        {
            Size result;
            if (!UseTextRenderer || ((flags & eTextFormat.Vertical) != 0))
            {
                // Size.Ceiling rounds each dimension up. For example, 40.2 x 13.6 becomes 41 x 14,
                // so the box is never smaller than the measured text.
                result = Size.Ceiling(g.MeasureString(text, font, availableSize, ToStringFormat(flags)));
            }
            else
            {
                // Alignment and end-ellipsis bits are stripped before TextRenderer measures. The
                // GDI+ branch above keeps them.
                flags &= ~(eTextFormat.VerticalCenter | eTextFormat.Bottom | eTextFormat.HorizontalCenter | eTextFormat.Right | eTextFormat.EndEllipsis);
                result = Size.Ceiling(TextRenderer.MeasureText(g, text, font, availableSize, ToTextRendererFlags(flags)));
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Size MeasureStringSize(Graphics g, string text, Font font, Size availableSize, eTextFormat flags)
        {
            // Unlike MeasureTextBounds, this always uses GDI+, and ToSize truncates: 40.7 x 13.6
            // gives 40 x 13.
            Size result = g.MeasureString(text, font, availableSize, ToStringFormat(flags)).ToSize();
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static eTextFormat ToHorizontalFormat(StringAlignment alignment)
        {
            eTextFormat result;
            // Near, or any other value, falls through to Default, which sets no alignment bit.
            if (alignment == StringAlignment.Center)
            {
                result = eTextFormat.HorizontalCenter;
            }
            else if (alignment == StringAlignment.Far)
            {
                result = eTextFormat.Right;
            }
            else
            {
                result = eTextFormat.Default;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static eTextFormat ToVerticalFormat(StringAlignment alignment)
        {
            eTextFormat result;
            if (alignment == StringAlignment.Center)
            {
                result = eTextFormat.VerticalCenter;
            }
            else if (alignment == StringAlignment.Far)
            {
                result = eTextFormat.Bottom;
            }
            else
            {
                result = eTextFormat.Default;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TextFormatFlags ToTextRendererFlags(eTextFormat flags)
        {
            // The preserve bits keep the Graphics clip and translation in effect for TextRenderer.
            // The cast below reinterprets eTextFormat bits directly as TextFormatFlags, so the two
            // enums must keep matching values.
            flags |= eTextFormat.PreserveGraphicsClipping | eTextFormat.PreserveGraphicsTranslateTransform;
            // SingleLine would suppress the wrapping that WordBreak asks for, so
            // SingleLine|WordBreak is reduced to WordBreak.
            if ((flags & eTextFormat.SingleLine) == eTextFormat.SingleLine && (flags & eTextFormat.WordBreak) == eTextFormat.WordBreak)
            {
                flags &= ~eTextFormat.SingleLine;
            }
            TextFormatFlags result = (TextFormatFlags)flags;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static StringFormat ToStringFormat(eTextFormat flags)
        {
            // Each call builds a new copy of the template, so changes made below never touch the
            // shared generic instance.
            StringFormat result = new StringFormat(UseGenericDefaultFormat ? StringFormat.GenericDefault : StringFormat.GenericTypographic);
            // Default returns the plain copy. Any other value forces a trimming mode and a prefix
            // mode, and sets NoWrap unless WordBreak is present. For example, Right alone gives
            // Alignment Far, Trimming Character, HotkeyPrefix Show and NoWrap.
            if (flags == eTextFormat.Default)
            {
                return result;
            }
            // HorizontalCenter is tested first, so if both it and Right are set the text is
            // centered. Likewise VerticalCenter wins over Bottom below.
            if ((flags & eTextFormat.HorizontalCenter) == eTextFormat.HorizontalCenter)
            {
                result.Alignment = StringAlignment.Center;
            }
            else if ((flags & eTextFormat.Right) == eTextFormat.Right)
            {
                result.Alignment = StringAlignment.Far;
            }
            if ((flags & eTextFormat.VerticalCenter) == eTextFormat.VerticalCenter)
            {
                result.LineAlignment = StringAlignment.Center;
            }
            else if ((flags & eTextFormat.Bottom) == eTextFormat.Bottom)
            {
                result.LineAlignment = StringAlignment.Far;
            }
            if ((flags & eTextFormat.EndEllipsis) == eTextFormat.EndEllipsis)
            {
                result.Trimming = StringTrimming.EllipsisCharacter;
            }
            else
            {
                result.Trimming = StringTrimming.Character;
            }
            // HidePrefix takes precedence over NoPrefix. With neither set, ampersands mark
            // hotkeys.
            if ((flags & eTextFormat.HidePrefix) == eTextFormat.HidePrefix)
            {
                result.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
            }
            else if ((flags & eTextFormat.NoPrefix) == eTextFormat.NoPrefix)
            {
                result.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            }
            else
            {
                result.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            }
            if ((flags & eTextFormat.WordBreak) == eTextFormat.WordBreak)
            {
                result.FormatFlags &= ~StringFormatFlags.NoWrap;
            }
            else
            {
                result.FormatFlags |= StringFormatFlags.NoWrap;
            }
            // LeftAndRightPadding maps to MeasureTrailingSpaces, so trailing spaces count in the
            // measured width.
            if ((flags & eTextFormat.LeftAndRightPadding) == eTextFormat.LeftAndRightPadding)
            {
                result.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            }
            if ((flags & eTextFormat.RightToLeft) == eTextFormat.RightToLeft)
            {
                result.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }
            if ((flags & eTextFormat.Vertical) == eTextFormat.Vertical)
            {
                result.FormatFlags |= StringFormatFlags.DirectionVertical;
            }
            return result;
        }

        /// <summary>
        /// Only alignment, ellipsis, prefix, wrapping and right-to-left bits are carried over. The
        /// preserve bits, LeftAndRightPadding and Vertical are dropped, unlike in
        /// ToTextRendererFlags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TextFormatFlags ToLegacyFormatFlags(eTextFormat flags)
        {
            // Here TextFormatFlags is assembled bit by bit, not cast, for the themed text calls.
            TextFormatFlags result = 0;
            // Default yields no flags at all. Every other input gets either WordBreak or
            // SingleLine.
            if (flags == eTextFormat.Default)
            {
                return result;
            }
            if ((flags & eTextFormat.HorizontalCenter) == eTextFormat.HorizontalCenter)
            {
                result |= TextFormatFlags.HorizontalCenter;
            }
            else if ((flags & eTextFormat.Right) == eTextFormat.Right)
            {
                result |= TextFormatFlags.Right;
            }
            if ((flags & eTextFormat.VerticalCenter) == eTextFormat.VerticalCenter)
            {
                result |= TextFormatFlags.VerticalCenter;
            }
            else if ((flags & eTextFormat.Bottom) == eTextFormat.Bottom)
            {
                result |= TextFormatFlags.Bottom;
            }
            if ((flags & eTextFormat.EndEllipsis) == eTextFormat.EndEllipsis)
            {
                result |= TextFormatFlags.EndEllipsis;
            }
            if ((flags & eTextFormat.HidePrefix) == eTextFormat.HidePrefix)
            {
                result |= TextFormatFlags.HidePrefix;
            }
            else if ((flags & eTextFormat.NoPrefix) == eTextFormat.NoPrefix)
            {
                result |= TextFormatFlags.NoPrefix;
            }
            if ((flags & eTextFormat.WordBreak) == eTextFormat.WordBreak)
            {
                result |= TextFormatFlags.WordBreak;
            }
            else
            {
                result |= TextFormatFlags.SingleLine;
            }
            if ((flags & eTextFormat.RightToLeft) == eTextFormat.RightToLeft)
            {
                result |= TextFormatFlags.RightToLeft;
            }
            return result;
        }
    }
}
