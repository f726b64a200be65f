using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ComboBoxParts;
using ComboBoxStates2;

namespace ComboBoxRendering
{
    /// <summary>
    /// Renderer for combo boxes. It names its theme class and accepts only combo-box parts and
    /// states.
    /// </summary>
    internal class ComboBoxRenderer : ThemeSettings.ThemeRenderer
    {
        ///  <summary>
        ///  Contructor.
        ///  </summary>
        ///  <param name="c">The control the renderer is for.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComboBoxRenderer(Control c)
            : base(c)
        {
        }

        /// <summary>
        /// Picks the theme class the base renderer uses for every combo-box part.
        /// </summary>
        protected override string ThemeClass
        {
            // Kept out of line like the other members of this renderer.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Index into the shared string table. Each renderer uses a different index.
                string result = StringLookup.StringTable.j0hS9gXoq(17134);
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
        public void DrawBackground(Graphics g, ComboBoxPart state,
                               ComboBoxState colors, Rectangle bounds)
        {
            // Combo-box parts and states start at 0 where the other controls start at 1, and they
            // reach the base call unchanged.
            InternalDrawBackground(g, state, colors, bounds);
        }

        #endregion Drawing Methods
    }
}
