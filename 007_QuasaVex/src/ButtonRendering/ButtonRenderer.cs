using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ButtonParts;
using ButtonStates;

namespace ButtonRendering
{
    /// <summary>
    /// Renderer for buttons. It supplies the theme class name and passes typed button parts and
    /// states to the shared base renderer, which does all drawing.
    /// </summary>
    internal class ButtonRenderer : ThemeSettings.ThemeRenderer
    {
        ///  <summary>
        ///  Contructor.
        ///  </summary>
        ///  <param name="c">The button the renderer is for.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ButtonRenderer(Control c)
            : base(c)
        {
        }

        /// <summary>
        /// The base renderer uses this name to pick the theme class. Each renderer returns its own
        /// table entry, so changing the index switches which class every button part is drawn from.
        /// </summary>
        protected override string ThemeClass
        {
            // The getter is kept out of line like every other member here, so each read calls the
            // string table afresh.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The name is looked up from the shared string table by index rather than written
                // as a literal.
                string result = StringLookup.StringTable.j0hS9gXoq(17034);
                return result;
            }
        }

        #region Drawing Methods

        /// <summary>
        /// Draws the background colors and gradients.
        /// </summary>
        /// <param name="g">The device context to draw with.</param>
        /// <param name="state">The part of the control.</param>
        /// <param name="colors">The state of the part.</param>
        /// <param name="bounds">The bounds to draw in</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawBackground(Graphics g, ButtonPart state,
                               ButtonState2 colors, Rectangle bounds)
        {
            // Only ButtonPart and ButtonState2 are accepted here. A part or state from another
            // control's set cannot be passed by mistake.
            InternalDrawBackground(g, state, colors, bounds);
        }

        /// <summary>
        /// Draws the text.
        /// </summary>
        /// <param name="g">The device context to draw with.</param>
        /// <param name="text">The text to draw.</param>
        /// <param name="font">The font to draw the text with.</param>
        /// <param name="bounds">Where to draw the text.</param>
        /// <param name="state">The part of the control.</param>
        /// <param name="colors">The state of the part.</param>
        /// <param name="format">The string format of the drawn text.</param>
        /// <param name="showMnemonic">Whether to show the mnemonic (accelerator or keyboard shortcut) character.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawText(Graphics g, string text, Font font, Rectangle bounds,
                                 ButtonPart state, ButtonState2 colors,
                                 TextFormatFlags format, bool showMnemonic)
        {
            // All three text overloads end in this one base call, so text drawing behaves the same
            // whichever overload is used.
            InternalDrawText(g, text, font, bounds, state, colors, format, showMnemonic);
        }
        /// <summary>
        /// Same as DrawText, with the mnemonic character never shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawTextWithFlags(Graphics g, string text, Font font, Rectangle bounds,
                                 ButtonPart state, ButtonState2 colors,
                                 TextFormatFlags format)
        {
            // Passing false means an accelerator marker in the text gets no special display.
            InternalDrawText(g, text, font, bounds, state, colors, format, false);
        }
        /// <summary>
        /// Uses the Default format flags and never shows a mnemonic. Use DrawText when either needs
        /// to differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawTextSimple(Graphics g, string text, Font font, Rectangle bounds,
                                 ButtonPart state, ButtonState2 colors)
        {
            // TextFormatFlags.Default stands in for any format the caller would otherwise choose.
            InternalDrawText(g, text, font, bounds, state, colors, TextFormatFlags.Default, false);
        }


        #endregion Drawing Methods
    }
}
