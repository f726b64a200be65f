/*
 * Switches the render context to a bold variant of its current font, when that is possible, and
 * then runs the base font-cell layout.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

using CellLayouts;
using LayoutModel;

namespace BoldStyling
{
    class BoldTextElement : FontCellLayout
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ApplyLayout(RenderContext context)
        {
            Font oldFont = context.CurrentFont;
            FontStyle boldStyle = context.CurrentFont.Style | FontStyle.Bold;

            // Bolding happens only if the font is not bold yet and its family offers the combined
            // style. In every other case oldFont is cleared, so cellFont is left untouched.
            if (!oldFont.Bold && oldFont.FontFamily.IsStyleAvailable(boldStyle))
            {
                context.CurrentFont = new Font(context.CurrentFont, boldStyle);
            }
            else
            {
                oldFont = null;
            }
            if (oldFont != null)
            {
                cellFont = oldFont;
            }
            base.ApplyLayout(context);
        }
    }
}
