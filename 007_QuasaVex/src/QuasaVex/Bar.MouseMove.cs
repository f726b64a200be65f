/*
 * Handles mouse moves over the bar and picks one job from the pressed button, the bar state and
 * dockSequence. With the left button while layout is suspended, it drags the bar toward a dock
 * target and then either shows an outline window or applies the dock at once. With no button, it
 * sets edge and corner cursors and hot-tracks the caption buttons. With the left button and a
 * nonzero dockSequence, it resizes a floating bar, an auto-hide or docked bar, two neighbouring
 * bars on one dock line, or the surrounding container or form. A design-time drag marker is
 * updated afterwards, the base event is raised, and items see the move only when no drag or resize
 * is running; isTextVisible is set on entry and cleared on each exit, so a nested call returns at
 * once.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;
using QuasaVex.Design;
namespace QuasaVex
{
	public partial class Bar:Control,IOwnerMenuSupport,HostSupport.IBarLayoutSupport,IOwner,IDockInfo,IBarImageSize,System.ComponentModel.ISupportInitialize,IAccessibilitySupport, IOwnerLocalize, IRenderingSupport, IBarDesignerServices,ICustomSerialization
	{
		#region Private Functions
		/// <summary>
		/// Occurs when mouse moves over the control
		/// </summary>
		/// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Guard against nested calls. While a call is running, any further call returns
            // immediately, without raising the base MouseMove event and without touching
            // isTextVisible. Each later exit path clears the flag again.
            if (isTextVisible)
                return;
            else
                isTextVisible = true;

            // Drag-to-dock mode: layout is suspended, the left button is down and the bar is not a
            // popup. Every other mode falls to the branches below.
            if (isLayoutSuspended && barState != eBarState.Popup && e.Button == MouseButtons.Left)
            {
                // The cursor is assigned only when it differs, so repeated moves do not reset it
                // each time.
                if (this.Cursor != Cursors.SizeAll)
                    this.Cursor = Cursors.SizeAll;

                // Dock lookup and the outline work in screen coordinates. The control-space copy
                // is used only for the dead-zone test below.
                Point ptScreen = Control.MousePosition;
                Point ptClient = this.PointToClient(ptScreen);
                IOwnerBarSupport bo = owner as IOwnerBarSupport;
                // Dead zone: a move of up to 4 px in both axes from dragGripOffset is ignored. For
                // example, with the grip at (10,10), a pointer at (13,7) differs by 3 and 3, so
                // nothing happens; at (15,10) the X difference is 5 and docking is evaluated. The
                // same early exit is taken when the owner does not support IOwnerBarSupport.
                if (bo == null || Math.Abs(ptClient.X - dragGripOffset.X) <= 4 && Math.Abs(ptClient.Y - dragGripOffset.Y) <= 4)
                {
                    base.OnMouseMove(e);
                    isTextVisible = false;
                    return;
                }

                // Asks the owner where the bar would dock if it were dropped at the current screen
                // point.
                DockSiteInfo dsi = bo.GetDockInfo(this, ptScreen.X, ptScreen.Y);
                // Nowhere to dock
                if (dsi.objDockSite == null && !isHidden)
                {
                    base.OnMouseMove(e);
                    isTextVisible = false;
                    return;
                }
                // Stays true unless a non-empty outline rectangle is shown below. It decides
                // whether the outline window is hidden and whether the dock is applied
                // immediately.
                bool bHideOutline = true;
                // The frame recorded on the previous move is drawn once more at its old bounds,
                // and the stored bounds are cleared, so at most one frame is tracked at a time.
                if (this.previousBounds != Rectangle.Empty)
                {
                    NativeMethods.NativeMethods.DrawOutlineFrame(previousBounds, 3);
                    previousBounds = Rectangle.Empty;
                }
                if (dsi.UseOutline && dsi.objDockSite != null)
                {
                    // GetDockOutline receives dsi by ref, so the dock site can adjust the info
                    // that is stored in dockSiteInfo further down.
                    Rectangle r = dsi.objDockSite.GetDockOutline(this, ref dsi);
                    if (!r.IsEmpty)
                    {
                        // The outline window is created on first use, then kept in ownerForm and
                        // reused on later moves.
                        bHideOutline = false;
                        // Show outline Window here...
                        if (this.ownerForm == null)
                            this.ownerForm = Drawing.GradientBrushFactory.CreateOutlineForm();

                        // Moves and sizes the outline window over the computed rectangle through
                        // its native handle.
                        NativeMethods.NativeMethods.SetWindowPos(this.ownerForm.Handle, 0, r.X, r.Y, r.Width, r.Height, 80);
                    }
                }

                // When no outline applies on this move, an outline window left from an earlier
                // move is hidden.
                if (bHideOutline && this.ownerForm != null)
                    this.ownerForm.Visible = false;

                // The latest target is kept even while only an outline is shown, so later code can
                // act on the last position seen.
                dockSiteInfo = dsi;
                // The bar is moved into the dock position right away only when no outline is
                // displayed. With an outline, the bar stays put on this move.
                if (bHideOutline)
                    ApplyDockState(dsi, ptScreen);
            }
            else if (e.Button == MouseButtons.None)
            {
                // Hover with no button pressed on a floating bar: it chooses a resize cursor from
                // the pointer's distance to the edges.
                if (barState == eBarState.Floating)
                {
                    // The first condition holds in the top-left corner (X≤2 and Y≤2) or the
                    // bottom-right corner (X≥Width-4 and Y≥Height-4). The second holds in the
                    // top-right corner (X≥Width-2, Y≤2) or the bottom-left corner (X≤4,
                    // Y≥Height-4). For a 100×80 bar, (1,1) and (97,77) give SizeNWSE, and (99,1)
                    // gives SizeNESW. Corner cursors apply only to DockContainer layouts.
                    // Otherwise a 3 px band on the sides gives SizeWE and on the top or bottom
                    // gives SizeNS. Elsewhere, only a resize cursor set here is reset to Default,
                    // so other cursors are kept.
                    if (this.itemContainer.LayoutType == eLayoutType.DockContainer && !((e.X > 2 || e.Y > 2) && (e.X < Width - 4 || e.Y < Height - 4)))
                        this.Cursor = Cursors.SizeNWSE;
                    else if (itemContainer.LayoutType == eLayoutType.DockContainer && !((e.X < Width - 2 || e.Y > 2) && (e.X > 4 || e.Y < Height - 4)))
                        this.Cursor = Cursors.SizeNESW;
                    else if ((e.X >= 0 && e.X <= 2) || (e.X >= Width - 3 && e.X <= Width))
                        this.Cursor = Cursors.SizeWE;
                    else if ((e.Y >= 0 && e.Y <= 2) || (e.Y >= Height - 3 && e.Y <= Height))
                        this.Cursor = Cursors.SizeNS;
                    else if (this.Cursor == Cursors.SizeWE || this.Cursor == Cursors.SizeNS || this.Cursor == Cursors.SizeNWSE || this.Cursor == Cursors.SizeNESW)
                        this.Cursor = Cursors.Default;
                }
                else if (barState == eBarState.AutoHide && itemContainer.LayoutType == eLayoutType.DockContainer && itemContainer.Stretch)
                {
                    // For a stretched auto-hide dock container, the split cursor appears on the
                    // edge facing away from the dock side; for example, a bar docked Right shows
                    // VSplit within 2 px of its left edge. A bar docked Top or Bottom also shows
                    // VSplit on its left edge, and a bar docked Left or Right shows HSplit on its
                    // top edge, but only when the bar is not at the parent's origin (Left or Top
                    // greater than 0).
                    if ((e.X <= 2 && dockSiteInfo2.DockSide == DockStyle.Right) || (e.X >= Width - 2 && dockSiteInfo2.DockSide == DockStyle.Left))
                        this.Cursor = Cursors.VSplit;
                    else if ((e.Y <= 2 && dockSiteInfo2.DockSide == DockStyle.Bottom) || (e.Y >= Height - 2 && dockSiteInfo2.DockSide == DockStyle.Top))
                        this.Cursor = Cursors.HSplit;
                    else if (e.X <= 2 && (dockSiteInfo2.DockSide == DockStyle.Bottom || dockSiteInfo2.DockSide == DockStyle.Top) && Left > 0)
                        this.Cursor = Cursors.VSplit;
                    else if (e.Y <= 2 && (dockSiteInfo2.DockSide == DockStyle.Left || dockSiteInfo2.DockSide == DockStyle.Right) && Top > 0)
                        this.Cursor = Cursors.HSplit;
                    else if (this.Cursor == Cursors.HSplit || this.Cursor == Cursors.VSplit)
                        this.Cursor = Cursors.Default;
                }
                else if (barState == eBarState.Docked && grabHandleStyle == eGrabHandleStyle.ResizeHandle)
                {
                    // Resize-handle hit test: the pointer's X is compared with the bar's
                    // Location.X plus Width minus CaptionHeight for left-to-right, or with
                    // Location.X plus CaptionHeight for right-to-left.
                    if ((e.X > Location.X + Width - CaptionHeight && RightToLeft == RightToLeft.No) || (e.X < Location.X + CaptionHeight && RightToLeft == RightToLeft.Yes))
                    {
                        Form f = this.FindForm();

                        // On a maximized form, no diagonal resize cursor is shown, and any
                        // diagonal cursor left from before is reset.
                        if (f != null && f.WindowState == FormWindowState.Maximized)
                        {
                            if (this.Cursor == Cursors.SizeNESW || this.Cursor == Cursors.SizeNWSE)
                                this.Cursor = Cursors.Default;
                        }
                        else
                        {
                            if (RightToLeft == RightToLeft.Yes)
                                this.Cursor = Cursors.SizeNESW;
                            else
                                this.Cursor = Cursors.SizeNWSE;
                        }
                    }
                    else if (this.Cursor == Cursors.SizeNESW || this.Cursor == Cursors.SizeNWSE)
                        this.Cursor = Cursors.Default;
                }
                // For these styles, caption button hot-tracking runs on every buttonless move,
                // whatever the bar state.
                if (itemContainer.Style == eDotNetBarStyle.StyleManagerControlled ||
                    itemContainer.Style == eDotNetBarStyle.Office2003 ||
                    itemContainer.Style == eDotNetBarStyle.VS2005 || Drawing.GradientBrushFactory.IsOffice2007Style(Style))
                {
                    // Each of the four regions below follows the same pattern. Its flag changes
                    // only when the pointer enters or leaves the region, and only that region's
                    // part is repainted, so hovering inside a region does not repaint on each
                    // move. An empty region never counts as hit.
                    if (!buttons.DockedBounds.IsEmpty && buttons.DockedBounds.Contains(e.X, e.Y))
                    {
                        if (!buttons.GetIsOpen())
                        {
                            buttons.SetIsOpen(true);
                            InvalidateCloseButton();
                        }
                    }
                    else if (buttons.GetIsOpen())
                    {
                        buttons.SetIsOpen(false);
                        InvalidateCloseButton();
                    }

                    if (!buttons.arrowBounds.IsEmpty && buttons.arrowBounds.Contains(e.X, e.Y))
                    {
                        if (!buttons.GetIsPinned())
                        {
                            buttons.SetIsPinned(true);
                            InvalidateCaptionTaskPane();
                        }
                    }
                    else if (buttons.GetIsPinned())
                    {
                        buttons.SetIsPinned(false);
                        InvalidateCaptionTaskPane();
                    }

                    if (!buttons.FloatBounds.IsEmpty && buttons.FloatBounds.Contains(e.X, e.Y))
                    {
                        if (!buttons.GetIsWrapped())
                        {
                            buttons.SetIsWrapped(true);
                            InvalidateCustomizeButton();
                        }
                    }
                    else if (buttons.GetIsWrapped())
                    {
                        buttons.SetIsWrapped(false);
                        InvalidateCustomizeButton();
                    }

                    if (!buttons.HoverBounds.IsEmpty && buttons.HoverBounds.Contains(e.X, e.Y))
                    {
                        if (!buttons.GetIsSelected())
                        {
                            buttons.SetIsSelected(true);
                            RefreshHoverButton();
                        }
                    }
                    else if (buttons.GetIsSelected())
                    {
                        buttons.SetIsSelected(false);
                        RefreshHoverButton();
                    }
                }
            }
            else if (e.Button == MouseButtons.Left && dockSequence != 0 && barState == eBarState.Floating)
            {
                // Resize floating bar
                Size sizeBarCurrent = ClientSize;
                // Left-button resize of a floating bar. dockSequence selects the dragged edge or
                // corner. Each case derives a requested size from the pointer, passes it through
                // GetSizeForContent, and accepts it only if it differs from the current client
                // size and meets MinimumDockSize in both dimensions.
                Size sizeBarNew = Size.Empty;
                Size minDockSize = MinimumDockSize(itemContainer.Orientation);

                // Case 6 sizes from the pointer position, so the top-left stays fixed. Case 5
                // sizes from the distance to the far edges and moves the host by the size change,
                // so the bottom-right stays fixed. For example, with Width 200 and e.X of 20, the
                // requested width is 180 and the host moves right by 200 minus the accepted width.
                if (dockSequence == 5 || dockSequence == 6)
                {
                    // Set new location
                    if (dockSequence == 6)
                        sizeBarNew = GetSizeForContent(new Size(e.X, e.Y));
                    else
                        sizeBarNew = GetSizeForContent(new Size(Width - e.X, Height - e.Y));

                    if (!sizeBarCurrent.Equals(sizeBarNew) && sizeBarNew.Width >= minDockSize.Width && sizeBarNew.Height >= minDockSize.Height)
                    {
                        if (dockSequence == 6)
                            ClientSize = sizeBarNew;
                        else
                        {
                            // The host is moved before ClientSize is set, because the offset is
                            // computed from the bar's current Width and Height.
                            floatingHost.Location = new Point(floatingHost.Left + (Width - sizeBarNew.Width), floatingHost.Top + (Height - sizeBarNew.Height));
                            ClientSize = sizeBarNew;
                        }

                        // After the size is applied, the layout is recalculated and the bar is
                        // painted at once. The owner's parent form is also painted at once, so the
                        // area behind the shrinking or growing window updates while the drag
                        // continues.
                        RecalcSize();
                        Update();
                        IOwner bo = owner as IOwner;
                        if (bo != null && bo.ParentForm != null)
                            bo.ParentForm.Update();
                    }
                }
                else if (dockSequence == 7 || dockSequence == 8)
                {
                    // Case 8 takes width from the left side and height from the pointer, and moves
                    // the host horizontally only. Case 7 takes width from the pointer and height
                    // from the top side, and moves the host vertically only.
                    if (dockSequence == 8)
                        sizeBarNew = GetSizeForContent(new Size(Width - e.X, e.Y));
                    else
                        sizeBarNew = GetSizeForContent(new Size(e.X, Height - e.Y));

                    if (!sizeBarCurrent.Equals(sizeBarNew) && sizeBarNew.Width >= minDockSize.Width && sizeBarNew.Height >= minDockSize.Height)
                    {
                        if (dockSequence == 8)
                        {
                            floatingHost.Location = new Point(floatingHost.Left + (Width - sizeBarNew.Width), floatingHost.Top);
                            ClientSize = sizeBarNew;
                        }
                        else
                        {
                            floatingHost.Location = new Point(floatingHost.Left, floatingHost.Top + (Height - sizeBarNew.Height));
                            ClientSize = sizeBarNew;
                        }
                        RecalcSize();
                        Update();
                        IOwner bo = owner as IOwner;
                        if (bo != null && bo.ParentForm != null)
                            bo.ParentForm.Update();
                    }
                }
                else if (dockSequence == 2)
                {
                    // Case 2 is the right edge: width follows the pointer X, and height stays the
                    // same.
                    sizeBarNew = GetSizeForContent(new Size(e.X, Height));
                    if (!sizeBarCurrent.Equals(sizeBarNew) && sizeBarNew.Width >= minDockSize.Width && sizeBarNew.Height >= minDockSize.Height)
                    {
                        ClientSize = sizeBarNew;
                        RecalcSize();
                        Update();
                        IOwner bo = owner as IOwner;
                        if (bo != null && bo.ParentForm != null)
                            bo.ParentForm.Update();
                    }
                }
                else if (dockSequence == 1)
                {
                    // Case 1 is the left edge: the requested width is the distance from the
                    // pointer to the right side.
                    sizeBarNew = GetSizeForContent(new Size(Width - e.X, Height));

                    if (!sizeBarCurrent.Equals(sizeBarNew) && sizeBarNew.Width >= minDockSize.Width && sizeBarNew.Height >= minDockSize.Height)
                    {
                        // Right is captured before resizing. The host's left edge is then shifted
                        // by the change in Right, measured after RecalcSize, so the right edge
                        // stays where it was even if the final width differs from the request. For
                        // example, a Right of 500 that becomes 520 moves Left by −20.
                        int iLeftDistance = this.floatingHost.Right;
                        ClientSize = sizeBarNew;
                        RecalcSize();

                        this.floatingHost.Left = this.floatingHost.Left + iLeftDistance - this.floatingHost.Right;
                        Update();
                        IOwner bo = owner as IOwner;
                        if (bo != null && bo.ParentForm != null)
                            bo.ParentForm.Update();
                    }

                }
                else if (dockSequence == 4)
                {
                    // Case 4 is the bottom edge. A pointer at or above the top (Y ≤ 0) is ignored,
                    // which also keeps the division below from using zero or a negative height.
                    if (e.Y > 0)
                    {
                        // Task lists and dock containers take the new height directly. Other
                        // layouts keep their height and trade width for height at a constant
                        // minimumSize area. For example, a minimumSize of 200×40 and a pointer Y
                        // of 80 request a width of 200 × 40/80 = 100.
                        if (itemContainer.LayoutType == eLayoutType.TaskList || itemContainer.LayoutType == eLayoutType.DockContainer)
                            sizeBarNew = GetSizeForContent(new Size(Width, e.Y));
                        else
                            sizeBarNew = GetSizeForContent(new Size((int)(this.minimumSize.Width * ((float)this.minimumSize.Height / (float)e.Y)), Height));

                        if (!sizeBarCurrent.Equals(sizeBarNew) && sizeBarNew.Width >= minDockSize.Width && sizeBarNew.Height >= minDockSize.Height)
                        {
                            ClientSize = sizeBarNew;
                            RecalcSize();
                            Update();
                            IOwner bo = owner as IOwner;
                            if (bo != null && bo.ParentForm != null)
                                bo.ParentForm.Update();
                        }
                    }
                }
                else if (dockSequence == 3)
                {
                    // Case 3 is the top edge. The new height is Height minus the pointer Y, and a
                    // Y of 0 means no change, so it is skipped.
                    if (e.Y != 0)
                    {
                        if (itemContainer.LayoutType == eLayoutType.TaskList || itemContainer.LayoutType == eLayoutType.DockContainer)
                            sizeBarNew = GetSizeForContent(new Size(Width, Height - e.Y));
                        else
                            sizeBarNew = GetSizeForContent(new Size((int)(this.minimumSize.Width * ((float)this.minimumSize.Height / (float)(Height - e.Y))), Height));

                        if (!sizeBarCurrent.Equals(sizeBarNew) && sizeBarNew.Width >= minDockSize.Width && sizeBarNew.Height >= minDockSize.Height)
                        {
                            // Bottom is captured before resizing, and Top is shifted by its change
                            // after RecalcSize, so the bottom edge stays fixed while the top
                            // moves.
                            int iTopDistance = this.floatingHost.Bottom;
                            ClientSize = sizeBarNew;
                            RecalcSize();
                            this.floatingHost.Top = this.floatingHost.Top + iTopDistance - this.floatingHost.Bottom;
                            Update();
                            IOwner bo = owner as IOwner;
                            if (bo != null && bo.ParentForm != null)
                                bo.ParentForm.Update();
                        }
                    }
                }

                // Records the bar's location and size after any floating resize on this move.
                dockedRect = new Rectangle(Location, Size);
            }
            else if (e.Button == MouseButtons.Left && dockSequence != 0 && barState == eBarState.AutoHide || dockSequence == 15 && barState == eBarState.Docked)
            {
                // Reached by a left-button drag with a nonzero dockSequence on an auto-hide bar.
                // Because && binds tighter than ||, it is also reached by dockSequence 15 on a
                // docked bar regardless of the button state.
                Size sizeBarCurrent = ClientSize;
                Size sizeBarNew = Size.Empty;
                // Case 15 resizes the bar's grandparent, or, when there is no owner and no such
                // container, the form holding the bar. m_SizingStartPoint is the pointer's offset
                // kept from when sizing began.
                if (dockSequence == 15)
                {
                    if (RightToLeft == RightToLeft.No)
                    {
                        // Left-to-right: the top-left stays fixed, and the new size is the
                        // pointer's screen position minus the container's screen position plus the
                        // start offset.
                        if (Parent != null && Parent.Parent != null)
                        {
                            Point pBarLoc = this.PointToScreen(new Point(e.X, e.Y));
                            // With a great-grandparent, the container's Location is converted to
                            // screen coordinates through that control. Without one, Location is
                            // used as it is.
                            if (Parent.Parent.Parent != null)
                            {
                                Point ptParentCurrentLoc = Parent.Parent.Parent.PointToScreen(Parent.Parent.Location);
                                Parent.Parent.Size = new Size(pBarLoc.X - ptParentCurrentLoc.X + m_SizingStartPoint.X, pBarLoc.Y - ptParentCurrentLoc.Y + m_SizingStartPoint.Y);
                            }
                            else
                                Parent.Parent.Size = new Size(pBarLoc.X - Parent.Parent.Location.X + m_SizingStartPoint.X, pBarLoc.Y - Parent.Parent.Location.Y + m_SizingStartPoint.Y);

                            IOwner bo = owner as IOwner;
                            if (bo != null && bo.ParentForm != null)
                                bo.ParentForm.Update();
                        }
                        else if (owner == null && !(Parent is DockSite) && !(Parent is FloatingBarForm))
                        {
                            // Used only when the bar has no owner and sits directly neither in a
                            // DockSite nor in a FloatingBarForm. The form's size follows the
                            // pointer, and the form repaints at once.
                            Form f = this.FindForm();
                            if (f != null)
                            {
                                Point pBarLoc = this.PointToScreen(new Point(e.X, e.Y));
                                f.Size = new Size(pBarLoc.X - f.Location.X + m_SizingStartPoint.X, pBarLoc.Y - f.Location.Y + m_SizingStartPoint.Y);
                                f.Update();
                            }
                        }
                    }
                    else
                    {
                        // Right-to-left: the right edge stays fixed and the left edge follows the
                        // pointer. The width grows by how far the left edge moved.
                        if (Parent != null && Parent.Parent != null)
                        {
                            Point pBarLoc = this.PointToScreen(new Point(e.X, e.Y));
                            if (Parent.Parent.Parent != null)
                            {
                                Point ptParentCurrentLoc = Parent.Parent.Parent.PointToScreen(Parent.Parent.Location);
                                Rectangle p = Parent.Parent.Bounds;

                                // For example, with bounds X 100 and width 300, a pointer at
                                // screen X 80 and a start X of 5 give p.X 75 and width 300 + 100 −
                                // 75 = 325, so the right edge stays at 400. Parent.Parent.Left
                                // still holds the old left, because Bounds is assigned only
                                // afterwards.
                                p.X = pBarLoc.X - m_SizingStartPoint.X;
                                p.Width = p.Width + Parent.Parent.Left - p.X;
                                p.Height = pBarLoc.Y - ptParentCurrentLoc.Y + m_SizingStartPoint.Y;

                                Parent.Parent.Bounds = p;
                            }
                            else
                            {
                                Rectangle p = Parent.Parent.Bounds;

                                p.X = pBarLoc.X - m_SizingStartPoint.X;
                                p.Width = p.Width + Parent.Parent.Left - p.X;
                                p.Height = pBarLoc.Y - Parent.Parent.Location.Y + m_SizingStartPoint.Y;

                                Parent.Parent.Bounds = p;
                            }

                            IOwner bo = owner as IOwner;
                            if (bo != null && bo.ParentForm != null)
                                bo.ParentForm.Update();
                        }
                        else if (owner == null && !(Parent is DockSite) && !(Parent is FloatingBarForm))
                        {
                            Form f = this.FindForm();
                            if (f != null)
                            {
                                Point pBarLoc = this.PointToScreen(new Point(e.X, e.Y));

                                Rectangle b = f.Bounds;

                                // Same right-to-left arithmetic as above, applied to the form's
                                // bounds.
                                b.X = pBarLoc.X - m_SizingStartPoint.X;
                                b.Width = b.Width + f.Left - b.X;
                                b.Height = pBarLoc.Y - f.Location.Y + m_SizingStartPoint.Y;

                                f.Bounds = b;
                                f.Update();
                            }
                        }
                    }
                }
                else if (dockSequence == 9)
                {
                    // Case 9 drags the left edge of a side-docked bar: the width grows as the
                    // pointer moves left. The side dock width plus the pointer offset must stay at
                    // least minSize. minSize is 32 unless the owner is a DotNetBarManager, which
                    // supplies MinimumClientSize.Width.
                    int iWidth = GetParentSideDockWidth();
                    int e_X = e.X;
                    int minSize = 32;
                    if (owner is DotNetBarManager)
                        minSize = ((DotNetBarManager)owner).MinimumClientSize.Width;
                    // Clamp: for example, with a dock width of 100, a minSize of 150 and e.X of
                    // 30, the sum is 130, so e_X becomes 50 and the width change is limited to
                    // exactly the minimum.
                    if (minSize > 0 && iWidth + e_X < minSize) e_X = minSize - iWidth;
                    if (iWidth + e_X >= minSize || minSize == 0)
                    {
                        // DockedMinSize is zeroed only while the content size is measured, so the
                        // stored minimum does not limit the request, and it is then restored.
                        int iMinDockSize = itemContainer.DockedMinSize;
                        itemContainer.DockedMinSize = 0;
                        sizeBarNew = GetSizeForContent(new Size(Width - e_X, Height));
                        itemContainer.DockedMinSize = iMinDockSize;
                        if (!sizeBarCurrent.Equals(sizeBarNew))
                        {
                            // An auto-hide bar resizes itself. Its Left moves by the width change
                            // so that its right edge stays fixed, and the new width is written
                            // back into dockSiteInfo2 at the end.
                            if (barState == eBarState.AutoHide)
                            {
								// The old bounds are kept so the parent can repaint both the area
								// the bar left and the area it now covers.
								Rectangle r=this.Bounds;
                                // CanDrag is off while the bar changes size and position. The
                                // finally block turns it back on even if the resize throws.
                                CanDrag = false;
                                try
                                {
                                    itemContainer.DockedMinSize = itemContainer.WidthInternal - e_X;
                                    Width = Width - e_X;
                                    RecalcSize();
                                    Left = Left + (sizeBarCurrent.Width - this.Size.Width);
                                }
                                finally
                                {
                                    CanDrag = true;
                                }
                                if (this.Parent != null)
                                {
                                    this.Parent.Invalidate(r,true);
                                    this.Parent.Invalidate(Bounds,true);
                                    this.Parent.Update();
                                }
                                else
                                    this.Refresh();
                            }
                            else
                            {
                                // A docked bar stores the new width as its DockedMinSize. If that
                                // value shrank, the parent's minimum dock size is also updated
                                // before layout runs again.
                                int iOldMinSize = itemContainer.DockedMinSize;
                                itemContainer.DockedMinSize = itemContainer.WidthInternal - e_X;
                                if (itemContainer.DockedMinSize < iOldMinSize)
                                    SetParentMinimumDockSize();
                                RecalcLayout();
                            }
                            if (barState == eBarState.AutoHide)
                                dockSiteInfo2.DockedWidth = Width;
                        }
                    }
                }
                else if (dockSequence == GrabWidth)
                {
                    // Right-edge counterpart of case 9: the requested width is the pointer X. The
                    // clamp keeps the side dock width minus the growth (e_X − Width) at least
                    // minSize. For example, with a dock width of 100, a Width of 200, a minSize of
                    // 80 and e.X of 240, the remaining width would be 60, so e_X becomes 220 and
                    // the growth is 20.
                    int iWidth = GetParentSideDockWidth();
                    int e_X = e.X;
                    int minSize = 32;
                    if (owner is DotNetBarManager)
                        minSize = ((DotNetBarManager)owner).MinimumClientSize.Width;
                    if (minSize > 0 && iWidth - (e_X - Width) < minSize) e_X = iWidth + Width - minSize;
                    if (iWidth - (e_X - Width) >= minSize || minSize == 0)
                    {
                        int iMinDockSize = itemContainer.DockedMinSize;
                        itemContainer.DockedMinSize = 0;
                        // As in case 9, the stored minimum is set aside only while the content
                        // size is measured.
                        sizeBarNew = GetSizeForContent(new Size(e_X, Height));
                        itemContainer.DockedMinSize = iMinDockSize;
                        if (!sizeBarCurrent.Equals(sizeBarNew))
                        {
                            if (barState == eBarState.AutoHide)
                            {
								Rectangle r=this.Bounds;
                                CanDrag = false;
                                try
                                {
                                    // No Left adjustment is needed here, because the left edge
                                    // stays fixed while the right edge moves.
                                    itemContainer.DockedMinSize = itemContainer.WidthInternal + (e_X-Width);
                                    Width = Width + (e_X - Width);
                                    RecalcSize();
                                }
                                finally
                                {
                                    CanDrag = true;
                                }
                                if (this.Parent != null)
                                {
                                    this.Parent.Invalidate(r, true);
                                    this.Parent.Invalidate(Bounds, true);
                                    this.Parent.Update();
                                }
                                else
                                    this.Refresh();
                            }
                            else
                            {
                                int iOldMinSize = itemContainer.DockedMinSize;
                                itemContainer.DockedMinSize = itemContainer.WidthInternal + (e_X - Width);
                                if (itemContainer.DockedMinSize < iOldMinSize)
                                    SetParentMinimumDockSize();
                                RecalcLayout();
                            }

                            if (barState == eBarState.AutoHide)
                                dockSiteInfo2.DockedWidth = Width;
                        }
                    }
                }
                else if (dockSequence == ExpandButtonWidth)
                {
                    // Top-edge resize of a bottom-docked bar: the requested height is Height minus
                    // the pointer Y. The bottom dock height plus e_Y must stay at least minSize,
                    // which comes from MinimumClientSize.Height when the owner is a
                    // DotNetBarManager.
                    int iHeight = GetParentBottomDockHeight();
                    int e_Y = e.Y;
                    int minSize = 32;
                    if (owner is DotNetBarManager)
                        minSize = ((DotNetBarManager)owner).MinimumClientSize.Height;
                    if (minSize > 0 && iHeight + e_Y < minSize) e_Y = minSize - iHeight;
                    if (iHeight + e_Y >= minSize || minSize == 0)
                    {
                        int iMinDockSize = itemContainer.DockedBottomMinSize;
                        itemContainer.DockedBottomMinSize = 0;
                        // DockedBottomMinSize is set aside only while the content size is
                        // measured, as with DockedMinSize for side docking.
                        sizeBarNew = GetSizeForContent(new Size(Width, Height - e_Y));
                        itemContainer.DockedBottomMinSize = iMinDockSize;
                        if (!sizeBarCurrent.Equals(sizeBarNew))
                        {
                            if (barState == eBarState.AutoHide)
                            {
								Rectangle r=this.Bounds;
                                CanDrag = false;
                                try
                                {
                                    itemContainer.DockedBottomMinSize = itemContainer.HeightInternal - e_Y;
                                    Height = Height - e_Y;
                                    RecalcSize();
                                    // Top moves down by the height change, so the bottom edge of
                                    // the auto-hide bar stays fixed.
                                    Top += sizeBarCurrent.Height - Height;
                                }
                                finally
                                {
                                    CanDrag = true;
                                }
                                if (this.Parent != null)
                                {
                                    this.Parent.Invalidate(r, true);
                                    this.Parent.Invalidate(Bounds, true);
                                    this.Parent.Update();
                                }
                                else
                                   Refresh();
                            }
                            else
                            {
                                int iOldMinSize = itemContainer.DockedBottomMinSize;
                                Size s = MinimumDockSize(itemContainer.Orientation);
                                // The docked height is stored only when it still meets
                                // MinimumDockSize's height. Otherwise the previous value stays,
                                // and the parent's minimum is left unchanged.
                                if (itemContainer.HeightInternal - e_Y >= s.Height)
                                    itemContainer.DockedBottomMinSize = itemContainer.HeightInternal - e_Y;
                                if (itemContainer.DockedBottomMinSize < iOldMinSize)
                                    SetParentMinimumBottomDockSize();
                                RecalcLayout();
                            }

                            if (barState == eBarState.AutoHide)
                                dockSiteInfo2.DockedHeight = Height;
                        }
                    }
                }
                else if (dockSequence == CloseButtonInset)
                {
                    // Bottom-edge resize: the requested height is the pointer Y. The clamp keeps
                    // the bottom dock height minus the growth (e_Y − Height) at least minSize.
                    int iHeight = GetParentBottomDockHeight();
                    int e_Y = e.Y;
                    int minSize = 32;
                    if (owner is DotNetBarManager)
                        minSize = ((DotNetBarManager)owner).MinimumClientSize.Height;
                    if (minSize > 0 && iHeight - (e_Y - Height) < minSize) e_Y = iHeight + Height - minSize;
                    if (iHeight - (e_Y - Height) >= minSize || minSize == 0)
                    {
                        int iMinDockSize = itemContainer.DockedBottomMinSize;
                        itemContainer.DockedBottomMinSize = 0;
                        sizeBarNew = GetSizeForContent(new Size(Width, e_Y));
                        itemContainer.DockedBottomMinSize = iMinDockSize;
                        if (!sizeBarCurrent.Equals(sizeBarNew))
                        {
                            if (barState == eBarState.AutoHide)
                            {
								Rectangle r=this.Bounds;
                                CanDrag = false;
                                try
                                {
                                    itemContainer.DockedBottomMinSize = itemContainer.HeightInternal + (e_Y - Height);
                                    // Only the height is assigned, because the top edge stays
                                    // fixed while the bottom edge follows the pointer.
                                    Height = e_Y;
                                    RecalcSize();
                                }
                                finally
                                {
                                    CanDrag = true;
                                }
                                if (this.Parent != null)
                                {
                                    this.Parent.Invalidate(r, true);
                                    this.Parent.Invalidate(Bounds, true);
                                    this.Parent.Update();
                                }
                                else
                                    this.Refresh();

                            }
                            else
                            {
                                int iOldMinSize = itemContainer.DockedBottomMinSize;
                                itemContainer.DockedBottomMinSize = itemContainer.HeightInternal + (e_Y - Height);
                                if (itemContainer.DockedBottomMinSize < iOldMinSize)
                                    SetParentMinimumBottomDockSize();
                                RecalcLayout();
                            }

                            if (barState == eBarState.AutoHide)
                                dockSiteInfo2.DockedHeight = Height;
                        }
                    }
                }
                else if (dockSequence == StateLoading && this.Parent.Controls.IndexOf(this) > 0)
                {
                    // Splitter between this bar and the previous bar on the same DockLine. Widths
                    // move from one bar to the other, so the sum stays the same. The check at
                    // IndexOf > 0 skips the first control in the parent.
                    Bar bPrev = GetPreviousBar(this);
                    if (bPrev != null && bPrev.DockLine == this.DockLine)
                    {
                        // Both minimums are taken in horizontal orientation and passed through
                        // TranslateDpi before use.
                        Size minSize = TranslateDpi(bPrev.MinimumDockSize(eOrientation.Horizontal));
                        Size minSize2 = TranslateDpi(MinimumDockSize(eOrientation.Horizontal));

                        // ex_X is the pointer offset and is shifted toward each bar's minimum. The
                        // check that follows still rejects any split that leaves either bar below
                        // its minimum width.
                        int ex_X = e.X;
                        // Resize smaller bar
                        if (bPrev.Width + ex_X < minSize.Width)
                        {
                            ex_X += minSize.Width - (bPrev.Width + ex_X)-1;
                        }
                        if (Width - ex_X < minSize2.Width)
                        {
                            ex_X -= minSize2.Width - (Width - ex_X)+1;
                        }

                        // Each bar's size is measured through its own GetSizeForContent. The split
                        // is applied only if both the previous bar's size and this bar's size
                        // would change.
                        if (!(bPrev.Width + ex_X < minSize.Width || Width - ex_X < minSize2.Width))
                        {
                            Size sizeCurrentBar = bPrev.Size;
                            Size sizeNewBar = bPrev.GetSizeForContent(new Size(bPrev.Width + ex_X, Height));
                            Size sizeNextBar = GetSizeForContent(new Size(Width - ex_X, Height));

                            if (!sizeCurrentBar.Equals(sizeNewBar) && !sizeBarCurrent.Equals(sizeNextBar))
                            {
                                // This bar's UserWidth is reset to 0 and the previous bar gets an
                                // explicit width, so the layout gives the remaining space to this
                                // bar.
                                UserWidth = 0;
                                bPrev.UserWidth = bPrev.Width + ex_X;

                                // Every other visible bar on the same dock line with
                                // ParentItemsCount 0 keeps its current width, so only the two
                                // neighbours change size.
                                foreach (Control c in this.Parent.Controls)
                                {
                                    if (c != this && c != bPrev && c.Visible && c is Bar)
                                    {
                                        Bar b = c as Bar;
                                        if (b.DockLine == this.DockLine && b.ParentItemsCount == 0)
                                        {
                                            // Restore previous size for all bars...
                                            b.UserWidth = b.Width;
                                        }
                                    }
                                }

                                RecalcLayout();
                            }
                        }
                    }
                }
                else if (dockSequence == CaptionButtonWidth && this.Parent.Controls.IndexOf(this) > 0)
                {
                    // Vertical counterpart of the splitter above: heights move between this bar
                    // and the previous bar on the same DockLine, with the same clamping and
                    // rejection rules.
                    Bar bPrev = GetPreviousBar(this);
                    if (bPrev != null && bPrev.DockLine == this.DockLine)
                    {
                        Size minSize = TranslateDpi(bPrev.MinimumDockSize(eOrientation.Horizontal));
                        Size minSize2 = TranslateDpi(MinimumDockSize(eOrientation.Horizontal));

                        int ex_Y = e.Y;
                        // Resize smaller bar
                        if (bPrev.Height + ex_Y < minSize.Height)
                        {
                            ex_Y += minSize.Height - (bPrev.Height + ex_Y)-1;
                        }
                        if (Height - ex_Y < minSize2.Height)
                        {
                            ex_Y -= minSize2.Height - (Height - ex_Y)+1;
                        }

                        if (!(bPrev.Height + ex_Y < minSize.Height || Height - ex_Y < minSize2.Height))
                        {
                            Size sizeCurrentBar = bPrev.Size;
                            Size sizeNewBar = bPrev.GetSizeForContent(new Size(bPrev.Width, Height + ex_Y));
                            Size sizeNextBar = GetSizeForContent(new Size(Width, Height - ex_Y));

                            if (!sizeCurrentBar.Equals(sizeNewBar) && !sizeBarCurrent.Equals(sizeNextBar))
                            {
                                // Mirrors the width case: this bar's explicit height is cleared,
                                // and the previous bar takes the new height.
                                UserHeight = 0;
                                bPrev.UserHeight = bPrev.Height + ex_Y;
                                foreach (Control c in this.Parent.Controls)
                                {
                                    if (c != this && c != bPrev && c.Visible && c is Bar)
                                    {
                                        Bar b = c as Bar;
                                        if (b.DockLine == this.DockLine && b.ParentItemsCount == 0)
                                        {
                                            // Restore previous size for all bars...
                                            b.UserHeight = b.Height;
                                        }
                                    }
                                }

                                RecalcLayout();
                            }
                        }
                    }
                }
            }

            // Design-time drag inside a popup. It runs only in design mode with the left button
            // down, once the pointer is at least 2 px from dragGripOffset on either axis or a drag
            // is already under way.
            if (barState == eBarState.Popup && rootItem != null && rootItem.DesignMode && e.Button == MouseButtons.Left && (Math.Abs(e.X - dragGripOffset.X) >= 2 || Math.Abs(e.Y - dragGripOffset.Y) >= 2 || isDragging))
            {
                // The owner's focus item takes priority over the bar's own focusItem when the
                // owner implements IOwner.
                BaseItem i = focusItem;
                if (owner is IOwner)
                    i = ((IOwner)owner).GetFocusItem();
                // The drag marker is updated only when a top-level designer site exists and there
                // is an item being dragged.
                System.ComponentModel.ISite site = GetTopLevelDesignerHost();
                if (site != null && i != null)
                {
                    UpdateDragMarker(e);
                }
            }

            // Every path except the early returns raises the base MouseMove event here, after the
            // bar's own handling.
            base.OnMouseMove(e);
            // A bar with no sub items has nothing to forward to, so the guard flag is simply
            // cleared.
            if (itemContainer.SubItems.Count == 0)
                isTextVisible = false;
            else
            {
                // Items get the move only when layout is not suspended and no dockSequence resize
                // is active, so they do not hot-track during a drag or a resize.
                if (!isLayoutSuspended && dockSequence == 0)
                    itemContainer.InternalMouseMove(e);
                isTextVisible = false;
            }
        }

		#endregion
	}
}
