/*
 * Tracks which child item is under the mouse and forwards mouse events to it. HandleMouseMove
 * keeps the current hovered item while the pointer stays inside it. Otherwise it sends that item a
 * leave and hit-tests the list, entering each match. Down, up and click go only to the hovered
 * item. A click on a ClickableElement also raises ItemActivated, with the item as sender.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Runtime;
using LayoutElements;

namespace SelectableElements
{
    class SelectableContainer : BlockContainer
    {
        private ElementList items;
        private SelectableItem hoveredItem;
        internal bool isActive;
        internal string displayText;

        public event EventHandler ItemActivated;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SelectableContainer()
            : base()
        {
            items = null;
            hoveredItem = null;
            isActive = false;
            displayText = string.Empty;
            // The list starts empty and is reachable only through GetItems, which returns this
            // same instance. HandleMouseMove iterates whatever has been added to it.
            items = new ElementList(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementList GetItems()
        {
            ElementList newValue = items;
            return newValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearHovered(Control owner)
        {
            if (hoveredItem != null)
            {
                hoveredItem.InternalMouseLeave(owner);
            }
            hoveredItem = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HandleMouseMove(Control owner, MouseEventArgs e)
        {
            // Returning early keeps the same item hovered without repeated enter and leave calls
            // while the pointer moves within it.
            if (hoveredItem != null && hoveredItem.HitTest(e.X, e.Y))
            {
                return;
            }
            if (hoveredItem != null)
            {
                hoveredItem.InternalMouseLeave(owner);
            }
            hoveredItem = null;
            // The loop does not stop at the first hit. With overlapping items, each hit one
            // receives an enter, and the last one hit ends up as hoveredItem.
            foreach (SelectableItem link in items)
            {
                if (link.HitTest(e.X, e.Y))
                {
                    hoveredItem = link;
                    hoveredItem.InternalMouseEnter(owner);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ForwardMouseDown(Control owner, MouseEventArgs e)
        {
            if (hoveredItem != null)
            {
                hoveredItem.InternalMouseDown(owner, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ForwardMouseUp(Control owner, MouseEventArgs e)
        {
            if (hoveredItem != null)
            {
                hoveredItem.InternalMouseUp(owner, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HandleClick(Control owner)
        {
            if (hoveredItem != null)
            {
                hoveredItem.InternalClick(owner);
                if (hoveredItem is ClickableElement)
                {
                    if (ItemActivated != null)
                    {
                        ItemActivated(hoveredItem, new EventArgs());
                    }
                }
            }
        }
    }
}
