using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ScrollBarParts;
using ScrollBarStates2;

namespace ScrollBarRendering2
{
    /// <summary>
    /// Renderer for scroll bars. It names its theme class and accepts only scroll-bar parts and
    /// states.
    /// </summary>
    internal class ScrollBarRenderer : ThemeSettings.ThemeRenderer
    {
        ///  <summary>
        ///  Contructor.
        ///  </summary>
        ///  <param name="c">The control the renderer is for.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScrollBarRenderer(Control c)
            : base(c)
        {
        }

        /// <summary>
        /// Picks the theme class the base renderer uses for every scroll-bar part.
        /// </summary>
        protected override string ThemeClass
        {
            // Kept out of line like the other members of this renderer.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Index into the shared string table. Each renderer uses a different index.
                string result = StringLookup.StringTable.j0hS9gXoq(17114);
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
        public void DrawBackground(Graphics g, ScrollBarPart state,
                               ScrollBarState colors, Rectangle bounds)
        {
            // Normal is the only state in ScrollBarState, so every call here draws with state
            // value 1.
            InternalDrawBackground(g, state, colors, bounds);
        }

        #endregion Drawing Methods
    }
}
