/*
 * Element layout that may hold its own font: a pending cellFont replaces the context's CurrentFont
 * before the base transfer runs, and both layout entry points go through one ApplyLayout hook,
 * which is empty here.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace CellLayouts
{
    internal class FontCellLayout : Elements.ElementBase
    {
        /// <summary>
        /// Font to be used
        /// </summary>
        protected Font cellFont = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ResetBounds(Size size, LayoutModel.RenderContext context)
        {
            // The size argument is not used; bounds are cleared to empty before ApplyLayout runs.
            Bounds = Rectangle.Empty;
            ApplyLayout(context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateLayout(LayoutModel.RenderContext context)
        {
            ApplyLayout(context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ApplyLayout(LayoutModel.RenderContext context)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void TransferFont(LayoutModel.RenderContext context)
        {
            // Set property if defined
            if (cellFont != null)
            {
                context.CurrentFont = cellFont;
            }
            // Clearing after the copy pushes a font into the context only once, and later
            // transfers leave CurrentFont alone. The base runs after the update, so it sees the
            // new font.
            cellFont = null;
            base.TransferFont(context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void TransferFontWithSize(Size size, LayoutModel.RenderContext context)
        {
            // Set property if defined
            if (cellFont != null)
            {
                context.CurrentFont = cellFont;
            }
            cellFont = null;
            base.TransferFontWithSize(size, context);
        }

        /// <summary>
        /// Overrides without calling the base, so the base reaction to a layout change is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        override protected void OnLayoutChanged(Rectangle bounds, LayoutModel.RenderContext context)
        {
        }
    }
}
