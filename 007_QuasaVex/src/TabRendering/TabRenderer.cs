using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TabParts;
using TabStates;

namespace TabRendering
{
    /// <summary>
    /// Renderer for tabs. It names its theme class and accepts only tab parts and states.
    /// </summary>
    internal class TabRenderer : ThemeSettings.ThemeRenderer
    {
        ///  <summary>
        ///  Contructor.
        ///  </summary>
        ///  <param name="c">The control the renderer is for.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabRenderer(Control c)
            : base(c)
        {
        }

        /// <summary>
        /// Picks the theme class the base renderer uses for every tab part.
        /// </summary>
        protected override string ThemeClass
        {
            // Kept out of line like the other members of this renderer.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Index into the shared string table. Each renderer uses a different index.
                string result = StringLookup.StringTable.j0hS9gXoq(17102);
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
        public void DrawBackground(Graphics g, TabPart state,
                               TabState colors, Rectangle bounds)
        {
            // The typed parameters keep a part or state from another control out of the base call.
            InternalDrawBackground(g, state, colors, bounds);
        }

        #endregion Drawing Methods
    }
}
