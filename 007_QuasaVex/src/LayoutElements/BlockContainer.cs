/*
 * Lays out and paints a block of child elements. ArrangeInSize and ApplyBounds both go through
 * LayoutContent. It hands a copy of the child list to a lazily created, reused
 * SerialContentLayoutManager, together with a reused ElementBlockLayout bound to the current
 * context. The container keeps the location it was given but takes the size the manager returns.
 * Painting shifts the context offset by the container's origin so that children paint relative to
 * it.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

using Runtime;
using Elements;
using QuasaVex.ContentManager;
using BoldStyling;
using LayoutModel;

namespace LayoutElements
{
    class BlockContainer : ElementBase
    {
        private SerialContentLayoutManager serialLayoutManager;
        private ElementBlockLayout contentManager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ArrangeInSize(Size availableSize, RenderContext context)
        {
            LayoutContent(new Rectangle(Point.Empty, availableSize), context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual SerialContentLayoutManager GetLayoutManager(bool multiLine)
        {
            // Alignment, spacing and MultiLine are set only on first creation, so a later call
            // with a different multiLine value leaves MultiLine as it was. EvenHeight is reapplied
            // on every call.
            if (serialLayoutManager == null)
            {
                serialLayoutManager = new SerialContentLayoutManager();
                serialLayoutManager.MultiLine = multiLine;
                serialLayoutManager.ContentVerticalAlignment = eContentVerticalAlignment.Top;
                serialLayoutManager.BlockLineAlignment = eContentVerticalAlignment.Top;
                serialLayoutManager.BlockSpacing = 0;
            }
            serialLayoutManager.EvenHeight = true;
            return serialLayoutManager;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ElementBlockLayout GetContentManager()
        {
            if (contentManager == null)
            {
                contentManager = new ElementBlockLayout();
            }
            return contentManager;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PaintChildren(RenderContext context)
        {
            Point originOffset = GetOriginLocation();
            // The offset is undone in finally, so a child that throws does not leave later
            // painting shifted.
            context.CurrentOffset.Offset(originOffset.X, originOffset.Y);
            try
            {
                foreach (ElementBase element in Elements)
                {
                    element.PaintChildren(context);
                }
            }
            finally
            {
                context.CurrentOffset.Offset(-originOffset.X, -originOffset.Y);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Point GetOriginLocation()
        {
            Point originOffset = Bounds.Location;
            return originOffset;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ApplyBounds(Rectangle new_bounds, RenderContext context)
        {
            Bounds = new_bounds;
            LayoutContent(new_bounds, context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void LayoutContent(Rectangle new_bounds, RenderContext context)
        {
            SerialContentLayoutManager layoutManager = GetLayoutManager(context.MultiLine);
            // RightToLeft is refreshed on every layout, unlike the settings fixed when the manager
            // is created.
            layoutManager.RightToLeft = context.RightToLeft;

            ElementBlockLayout dummyContentManager = GetContentManager();
            dummyContentManager.SetContext(context);

            ElementBase[] children = new ElementBase[Elements.Count];
            Elements.CopyTo(children);

            // Layout runs in local coordinates from (0,0) with the requested size. For example,
            // given bounds (10,20,200,50) and a returned size of 200x80, Bounds becomes
            // (10,20,200,80).
            Rectangle newBounds = layoutManager.Layout(new Rectangle(Point.Empty, new_bounds.Size), children, dummyContentManager);
            Bounds = new Rectangle(new_bounds.Location, newBounds.Size);
        }

        public override bool IsBlockElement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool isBlock = true;
                return isBlock;
            }
        }
    }
}
