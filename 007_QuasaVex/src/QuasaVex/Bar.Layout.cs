/*
 * Computes and applies the bar's size and the layout of its item container. RecalcSize and
 * ApplySize choose the container's wrapping and stretching from the bar state, then call
 * LayoutOffice2000 for the Office2000 style or LayoutStandard for any other style. Each layout
 * routine adds insets for borders, a floating title, an MDI tab strip, a side image and the grab
 * handle around the items, sizes the container, and returns the bar's total size. With
 * change_state true a layout routine only measures: it applies the given orientation, state and
 * wrapping for the calculation and then restores the container. The isCustomRendered field is set
 * during a sizing pass and cleared in finally blocks, so a call that arrives during a pass returns
 * at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using QuasaVex.Design;

namespace QuasaVex
{
    /// <summary>
    /// Bar is main object used in components. 
    /// </summary>
    public partial class Bar: System.Windows.Forms.Control, IOwnerMenuSupport, HostSupport.IBarLayoutSupport, IOwner, IDockInfo, IBarImageSize, ISupportInitialize, IAccessibilitySupport, IOwnerLocalize, IRenderingSupport,IBarDesignerServices, ICustomSerialization
    {
        #region BaseItem Management
        /// <summary>
        /// Forces the bar's items resize to be calculated based on the current size of the bar.
        /// </summary>
        /// <remarks>
        /// This method should be called after items have been added/removed to bar or if any other change to item's
        /// size or visual appereance occured.
        /// </remarks>
        /// <exclude/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RecalcSize()
        {
            //General: this routine should get called when size of the bar or its items changes
            // to recalculate the bar and items size correctly and restructure the bar.            

            if(!Drawing.GradientBrushFactory.IsValid(this))
                return;

            // BarBounds is cleared before the early returns, so a skipped pass leaves no stale
            // grab-handle rectangle. The layout routines set it again only in the cases where a
            // grab area or caption applies.
            BarBounds=Rectangle.Empty;
            // A call made while a sizing pass is running returns here instead of starting a nested
            // pass. Without an item container there is nothing to measure.
            if(isCustomRendered || this.itemContainer==null)
                return;

            // No layout runs while the containing form is minimized, so the sizes stored into
            // horizontalDockSize or floatingSize below are only taken from a form that is not
            // minimized.
            Form f=this.FindForm();
            if(f!=null && f.WindowState==FormWindowState.Minimized)
                return;

            // This is set before any size property changes and is reset in the finally block, so
            // an exception thrown during layout does not leave the bar refusing every later
            // recalculation.
            isCustomRendered=true;
            
            // A dock container has its MDI tabs resized before measurement only while tabStrip is
            // null; when the strip exists, the call at the end handles it, and only in design
            // mode.
            if(this.LayoutType==eLayoutType.DockContainer && tabStrip==null)
                ResizeMDITabs(false);

            Size FloatingSize;
            
            try
            {
                // Wrapping and stretching depend on the state. A docked bar wraps only when
                // hasCaption is set and stretches when anchored. A floating or auto-hide bar wraps
                // when allowRearrange is set and stretches only as an anchored dock container. Any
                // other state, such as popup, wraps and does not stretch. ApplySize and the
                // measure mode of both layout routines repeat this choice.
                if(this.barState==eBarState.Docked)
                {
                    this.itemContainer.WrapItems=this.hasCaption;
                    this.itemContainer.Stretch=this.isAnchored;
                }
                else if(barState==eBarState.Floating || barState==eBarState.AutoHide)
                {
                    itemContainer.WrapItems=allowRearrange;
                    if(itemContainer.LayoutType==eLayoutType.DockContainer)
                        itemContainer.Stretch=this.isAnchored;
                    else
                        itemContainer.Stretch=false;
                }
                else
                {
                    itemContainer.WrapItems=true;
                    itemContainer.Stretch=false;
                }

                // Both branches lay out against the bar's current Size; only the routine differs
                // by style.
                if(this.itemContainer.Style==eDotNetBarStyle.Office2000)
                {
                    // A docked bar outside a DockSite takes only the dimension across its
                    // orientation from the result. For example, a horizontal 300x20 bar whose
                    // items need a height of 26 becomes 300x26 and keeps its width. Every other
                    // case replaces the whole ClientSize.
                    if(this.barState==eBarState.Docked && !(Parent is DockSite))
                    {
                        FloatingSize=GetOffice2000Size();
                        if(itemContainer.Orientation==eOrientation.Horizontal) 
                            Height=FloatingSize.Height;
                        else 
                            Width=FloatingSize.Width;
                    }
                    else
                        this.ClientSize=this.GetOffice2000Size();
                }
                else
                {
                    if(this.barState==eBarState.Docked && !(Parent is DockSite))
                    {
                        FloatingSize=GetStandardSize();
                        if(itemContainer.Orientation==eOrientation.Horizontal) 
                            Height=FloatingSize.Height;
                        else 
                            Width=FloatingSize.Width;
                    }
                    else
                        this.ClientSize=this.GetStandardSize();
                }

                // After we adjust the bar's size synchronize hole size if used
                // for user customization bar size changed
                if(this.helperWindow!=null)
                    NativeMethods.NativeMethods.SetWindowPos(this.helperWindow.Handle,-2,this.Left+5,this.Top+5,this.Width-2,this.Height-2,80);

                // After sizing, the docked size is kept by orientation: horizontal bars store it
                // in horizontalDockSize and vertical bars store it in floatingSize. Only docked
                // bars get a rounded region; the else branch drops any region so a bar that is not
                // docked paints its full rectangle.
                if(this.barState==eBarState.Docked)
                {
                    if(itemContainer.Orientation==eOrientation.Horizontal) 
                        this.horizontalDockSize=this.Size;
                    else 
                        this.floatingSize=this.Size;

                    //Update the region of the Bar
                    UpdateRegion();
                }
                else
                {
                    if(this.Region!=null)
                        this.Region=null;
                }
                
                // While isHandleCreated is false, a floating bar pushes its new client size to
                // floatingHost, so the host's region and client area follow the bar.
                if(barState==eBarState.Floating && !isHandleCreated)
                {
                    floatingHost.AdjustWindowRegion(this.ClientSize);
                    floatingHost.ClientSize=this.ClientSize;
                }
            }
            finally
            {
                // Reset in finally so that later RecalcSize and ApplySize calls are not blocked
                // after a failure.
                isCustomRendered=false;
            }

            // The MDI tabs are resized after layout only when a tab strip exists and the bar is
            // sited in design mode.
            if(this.LayoutType==eLayoutType.DockContainer && tabStrip!=null && this.DesignMode && this.Site!=null)
                ResizeMDITabs(false);
            
        }

        /// <summary>
        /// Clips the bar's corners only for an unthemed toolbar-layout bar with menu layout and a
        /// rounded border that is not the menu bar, has no resize grab handle and has an opaque
        /// back color. In every other case the region is removed. Both sizing methods call this
        /// only for docked bars.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateRegion()
        {
            if(!this.hasMenuLayout || !HasRoundedBorder() || this.MenuBar || this.LayoutType!=eLayoutType.Toolbar || this.IsThemed || this.GrabHandleStyle==eGrabHandleStyle.ResizeHandle || this.BackColor==System.Drawing.Color.Transparent)
            {
                if(this.Region!=null)
                    this.Region=null;
            }
            else
            {
                // The path cuts each corner diagonally. GraphicsPath joins consecutive AddLine
                // segments with connecting lines, and the region fills the figure as closed. For a
                // 100x24 bar, the top edge runs from x 2 to 98, the right edge at x 100 runs from
                // y 2 to 21, and the bottom edge at y 24 runs from x 97 to 3.
                GraphicsPath gp=new GraphicsPath();
                gp.AddLine(0,2,2,0);
                gp.AddLine(2,0,Width-2,0);
                gp.AddLine(Width,2,Width,Height-3);
                gp.AddLine(Width-3,Height,3,Height);
                gp.AddLine(2,Height,0,Height-3);
                this.Region=new System.Drawing.Region(gp);
            }
        }

        /// <summary>
        /// Sizes the bar to fit the given size s instead of the current Size and always replaces
        /// the whole ClientSize. Unlike RecalcSize, it does not check the gradient factory or a
        /// minimized form, does not resize MDI tabs, and does not clear the region of a bar that is
        /// not docked. It shares the same re-entrancy guard and BarBounds reset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ApplySize(Size s)
        {
            BarBounds=Rectangle.Empty;
            if(isCustomRendered || this.itemContainer==null)
                return;

            isCustomRendered=true;
            
            try
            {
                if(this.barState==eBarState.Docked)
                {
                    this.itemContainer.WrapItems=this.hasCaption;
                    this.itemContainer.Stretch=this.isAnchored;
                }
                else if(barState==eBarState.Floating || barState==eBarState.AutoHide)
                {
                    this.itemContainer.WrapItems=this.allowRearrange;
                    if(this.itemContainer.LayoutType==eLayoutType.DockContainer)
                        this.itemContainer.Stretch=this.isAnchored;
                    else
                        this.itemContainer.Stretch=false;
                }
                else
                {
                    itemContainer.WrapItems=true;
                    itemContainer.Stretch=false;
                }

                if(this.itemContainer.Style==eDotNetBarStyle.Office2000)
                {
                    // With change_state false, the layout routine positions the container, sets
                    // BarBounds and bounds, and returns the size to apply.
                    ClientSize=LayoutOffice2000(false,s,this.itemContainer.Orientation,barState,this.itemContainer.WrapItems);
                }
                else
                {
                    ClientSize=LayoutStandard(false,s,this.itemContainer.Orientation,barState,this.itemContainer.WrapItems);
                }
                
                // After we adjust the bar's size synchronize hole size if used
                // for user customization bar size changed
                if(this.helperWindow!=null)
                    NativeMethods.NativeMethods.SetWindowPos(this.helperWindow.Handle,-2,this.Left+5,this.Top+5,this.Width-2,this.Height-2,80);

                if(this.barState==eBarState.Docked)
                {
                    if(itemContainer.Orientation==eOrientation.Horizontal) 
                        this.horizontalDockSize=this.Size;
                    else 
                        this.floatingSize=this.Size;

                    //Update the region of the Bar
                    UpdateRegion();
                }
                
                if(barState==eBarState.Floating && !isHandleCreated)
                {
                    floatingHost.AdjustWindowRegion(this.ClientSize);
                    floatingHost.ClientSize=this.ClientSize;
                }
            }
            finally
            {
                isCustomRendered=false;
            }
        }

        /// <summary>
        /// Measures the content for size ps with the container's current orientation, state and
        /// wrapping, without leaving the container changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Size GetSizeForContent(Size ps)
        {
            Size s=this.MeasureItems(ps,itemContainer.Orientation,barState,itemContainer.WrapItems);
            return s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Size MeasureItems(Size ps, eOrientation o, eBarState s, bool w)
        {
            // An empty item collection measures as Size.Empty with no layout. Otherwise the
            // style's layout routine runs in measure mode, which restores the container's
            // orientation, wrapping, stretch and size before returning.
            if(itemContainer.SubItems.Count<=0)
                return Size.Empty;
            if(itemContainer.Style==eDotNetBarStyle.Office2000)
                return LayoutOffice2000(true,ps,o,s,w);
            return LayoutStandard(true,ps,o,s,w);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Size GetStandardSize()
        {
            // Runs the standard layout in apply mode against the bar's current Size, so the
            // container is moved and resized as a side effect.
            Size s=this.LayoutStandard(false,Size,itemContainer.Orientation,barState,itemContainer.WrapItems);
            return s;
        }

        /// <summary>
        /// In apply mode (change_state false), o, s and w are ignored and the bar's real state and
        /// container settings are used; the container is placed, sized and recalculated, and
        /// BarBounds, bounds and clientBounds are set. In measure mode, o, s and w are applied
        /// temporarily, the container size is saved and restored, and only the size is returned.
        /// The result is the left inset plus the item width plus the right insets, by the top inset
        /// plus the item height plus the bottom inset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Size LayoutStandard(bool change_state,Size d, eOrientation o, eBarState s, bool w)
        {
            Size newsize=Size.Empty;
            // t_docktop, t_dockbottom, pw and ph hold the top, bottom, left and right insets.
            // t_dockright holds the space for a right-aligned tab strip. saved_w and saved_h keep
            // the container size during measure mode.
            int t_dockbottom=0,t_dockright=0,t_docktop=0, pw=0, ph=0, saved_w=0, saved_h=0;

            // Algorithm:
            // - compute decorations that should be included in bar extra size
            // - compute total size of bar's services information (grab handle, buttons)

            eOrientation o_i=itemContainer.Orientation;
            // The container's original orientation, stretch and wrapping are captured so measure
            // mode can restore them at the end.
            eBarState s_i=this.barState;
            bool stretch_o=itemContainer.Stretch;
            bool w_i=itemContainer.WrapItems;

            // The right-to-left setting is pushed to the container on every pass, so a change to
            // RightToLeft takes effect at the next layout.
            itemContainer.IsRightToLeft=this.RightToLeft==RightToLeft.Yes;
            
            if(change_state)
            {
                itemContainer.Orientation=o;
                s_i=s;
                itemContainer.WrapItems=w;
                if(s==eBarState.Docked)
                    itemContainer.Stretch=isAnchored;
                else
                {
                    if(itemContainer.LayoutType==eLayoutType.DockContainer)
                        itemContainer.Stretch=isAnchored;
                    else
                        itemContainer.Stretch=false;
                }
            }

            // A docked bar with a border gets 3 pixels on each side; with no border all insets
            // stay 0. A floating bar uses renderState margins when themed, initializing them once
            // while they are zero, and fixed insets otherwise. In both floating cases a
            // CaptionTaskPane handle makes the top inset the caption size plus a margin. Other
            // states take the four Get*Offset values.
            if(s_i==eBarState.Docked)
            {
                if(this.borderType!=eBorderType.None)
                {
                    t_dockbottom=3;t_docktop=3;
                    pw=3;ph=3;
                }
            }
            else if(s_i==eBarState.Floating)
            {
                if(IsThemed || UseThemedButtons())
                {
                    if(renderState.IsZero())
                        InitializeRenderState();
                    t_docktop=renderState.Top;
                    pw=renderState.Left;
                    ph=renderState.Right;
                    t_dockbottom=renderState.Bottom;
                    if(GrabHandleStyle==eGrabHandleStyle.CaptionTaskPane)
                        t_docktop=GetCaptionSize()+renderState.Bottom;
                }
                else
                {
                    if(GrabHandleStyle==eGrabHandleStyle.CaptionTaskPane)
                        t_docktop=GetCaptionSize()+4;
                    else
                        t_docktop=GetFloatingTitleHeight();
                    pw=2;ph=2;t_dockbottom=3;
                }
            }
            else
            {
                t_docktop=GetTopOffset();pw=GetLeftOffset();ph=GetRightOffset();t_dockbottom=GetBottomOffset();
            }

            int left=pw, top=t_docktop;

            // Tab strip space is reserved only for a dock container that is not in auto-hide, with
            // MDI tabs visible and more than one visible item. It is also reserved with exactly
            // one visible item when hideWhenEmpty is set and the real barState is not Floating.
            // MinimumBarSize is added on the aligned side, and any alignment other than Top, Left
            // or Right goes to the bottom.
            if(itemContainer.LayoutType==eLayoutType.DockContainer && !autoHideActive && IsMdiTabsVisible())
            {
                if(itemContainer.VisibleSubItems>1 || (hideWhenEmpty && itemContainer.VisibleSubItems==1 && barState!=eBarState.Floating))
                {
                    switch(this.tabStripAlignment)
                    {
                        case eTabStripAlignment.Top:
                            top+=MinimumBarSize;
                            break;
                        case eTabStripAlignment.Left:
                            left+=MinimumBarSize;
                            break;
                        case eTabStripAlignment.Right:
                            t_dockright=MinimumBarSize;
                            break;
                        default:
                            t_dockbottom+=MinimumBarSize;
                            break;
                    }
                }
            }

            // Handle sidebar image
            if(s_i==eBarState.Docked && this.sideImage.Picture!=null)
            {
                left+=this.sideImage.Picture.Width;
            }
            else if(s_i==eBarState.Docked || this.BarState==eBarState.AutoHide)
            {
                if(grabHandleStyle!=eGrabHandleStyle.None)
                {
                    if(this.grabHandleStyle==eGrabHandleStyle.ResizeHandle)
                    {
                        if(this.RightToLeft==RightToLeft.Yes)
                            left+=CaptionHeight;
                        else
                            ph+=CaptionHeight;
                    }
                    else if(itemContainer.Orientation==eOrientation.Horizontal && itemContainer.LayoutType==eLayoutType.Toolbar)
                    {
                        if(this.grabHandleStyle==eGrabHandleStyle.Caption)
                        {
                            left+=GetMinimumToolbarSize();
                        }
                        else if(RightToLeft==RightToLeft.Yes)
                        {
                            ph+=7;
                        }
                        else
                        {
                            left+=7;
                        }
                    }
                    else // Menu
                    {
                        if(this.grabHandleStyle==eGrabHandleStyle.Caption)
                        {
                            top+=GetMinimumToolbarSize();
                        }
                        else if(grabHandleStyle==eGrabHandleStyle.CaptionTaskPane || grabHandleStyle==eGrabHandleStyle.CaptionDotted)
                        {
                            top+=GetCaptionSize();
                        }
                        else
                        {
                            top+=7;
                        }
                    }
                }
            }

            // Only apply mode moves the container to the computed insets; measure mode records its
            // size so it can be put back.
            if(change_state==false)
            {
                itemContainer.TopInternal=top;
                itemContainer.LeftInternal=left;
            }
            else
            {
                saved_h=itemContainer.HeightInternal;
                saved_w=itemContainer.WidthInternal;
            }

            // Size bar to the required width which is parent size - decorations and other items
            itemContainer.SuspendLayout=true;
            // In apply mode a popup only gets its width from gripWidth, and its height is left as
            // it is. Otherwise the container gets the space left after the insets. For example,
            // with d of 200x30, docked with a border and a left-to-right toolbar grip, left is
            // 3+7=10, ph is 3, and top and bottom are 3, giving 187x24.
            if(change_state==false)
            {
                if(s_i==eBarState.Popup)
                {
                    itemContainer.WidthInternal=this.gripWidth;
                }
                else
                {
                    itemContainer.WidthInternal=d.Width - left - ph - t_dockright;
                    itemContainer.HeightInternal=d.Height - top - t_dockbottom;
                }
            }
            else
            {
                itemContainer.WidthInternal=d.Width - left - ph - t_dockright;
                itemContainer.HeightInternal=d.Height - top - t_dockbottom;
            }
            itemContainer.SuspendLayout=false;

            // Recalculate all this level items
            if(itemContainer.VisibleSubItems==0 || (itemContainer.SubItems.Count==1 && itemContainer.SubItems[0] is CustomizeItem && !itemContainer.SubItems[0].Visible))
            {
                // When there are no visible items, or the only item is a hidden CustomizeItem, the
                // container is still recalculated. It is then forced to 36x24 unless the bar is a
                // dock container or docked to Document, so an empty toolbar still gets an item
                // area.
                itemContainer.RecalcSize();
                if(this.LayoutType!=eLayoutType.DockContainer && DockSide!=eDockSide.Document)
                {
                    itemContainer.WidthInternal=36;
                    itemContainer.HeightInternal=24;
                }
            }
            else
            {
                itemContainer.RecalcSize();
            }
            // From here on, top is the bottom edge of the item area. An unthemed rounded toolbar
            // that is not the menu bar adds one more pixel of height.
            top+=itemContainer.HeightInternal;
            if(HasRoundedBorder() && this.LayoutType==eLayoutType.Toolbar && this.MenuBar==false && this.IsThemed==false)
                top+=1;
            
            if(change_state==false)
            {
                // In right-to-left mode, a stretched toolbar narrower than its available width is
                // shifted so its right edge sits at d.Width-ph and is then recalculated. For
                // example, a width of 200, ph of 3 and items 120 wide give a left of 77. bounds
                // then starts at the container's actual left.
                if(RightToLeft==RightToLeft.Yes)
                {
                    if(this.LayoutType==eLayoutType.Toolbar && itemContainer.WidthInternal<d.Width - left - ph - t_dockright && this.Stretch==true)
                    {
                        itemContainer.LeftInternal=d.Width-ph-itemContainer.WidthInternal;
                        itemContainer.RecalcSize();
                    }
                    bounds=new Rectangle(itemContainer.LeftInternal,t_docktop,itemContainer.WidthInternal,top);
                }
                else
                {
                    bounds=new Rectangle(left,t_docktop,itemContainer.WidthInternal,top);
                }
            }

            // Gripper
            if(change_state==false)
            {
                // The grab area goes into BarBounds. A horizontal toolbar gets a strip as tall as
                // the items, at pw, or after the items for right-to-left. Its width is
                // GetMinimumToolbarSize for Caption and GrabWidth otherwise. Other layouts get a
                // strip at the top spanning from pw across the items and the right tab space, for
                // example 150 wide when left equals pw and the items are 150 wide.
                if((s_i==eBarState.Docked || s_i==eBarState.AutoHide) && grabHandleStyle!=eGrabHandleStyle.None && grabHandleStyle!=eGrabHandleStyle.ResizeHandle)
                {
                    if(itemContainer.Orientation==eOrientation.Horizontal && itemContainer.LayoutType==eLayoutType.Toolbar)
                    {
                        if(this.grabHandleStyle==eGrabHandleStyle.Caption)
                        {
                            BarBounds=new Rectangle(pw, t_docktop, GetMinimumToolbarSize(), top);
                        }
                        else if(RightToLeft==RightToLeft.Yes)
                        {
                            BarBounds=new Rectangle(itemContainer.WidthInternal+left+pw, t_docktop, GrabWidth, top);
                        }
                        else
                        {
                            BarBounds=new Rectangle(pw, t_docktop, GrabWidth, top);
                        }
                    }
                    else
                    {
                        if(this.grabHandleStyle==eGrabHandleStyle.Caption)
                        {
                            BarBounds=new Rectangle(pw, t_docktop, itemContainer.WidthInternal + left - pw + t_dockright, GetMinimumToolbarSize());
                        }
                        else if(grabHandleStyle==eGrabHandleStyle.CaptionTaskPane || grabHandleStyle==eGrabHandleStyle.CaptionDotted)
                        {
                            BarBounds=new Rectangle(pw, t_docktop, itemContainer.WidthInternal + left - pw + t_dockright, GetCaptionSize());
                        }
                        else
                        {
                            BarBounds=new Rectangle(pw, t_docktop, itemContainer.WidthInternal + left - pw + t_dockright, GrabWidth);
                        }
                    }
                }
                else if(s_i==eBarState.Floating)
                {
                    // A floating CaptionTaskPane caption starts below the themed renderState
                    // margin, or at 2 when unthemed. Other floating handles get a caption strip at
                    // (2,2) that is narrowed by CaptionButtonWidth when the close button shows.
                    if(grabHandleStyle==eGrabHandleStyle.CaptionTaskPane)
                    {
                        BarBounds=new Rectangle(pw, IsThemed || UseThemedButtons() ? renderState.Bottom : 2, itemContainer.WidthInternal + left - pw + t_dockright, GetCaptionSize());
                    }
                    else
                    {
                        BarBounds=new Rectangle(2, 2, itemContainer.WidthInternal + t_dockright, this.GetMinimumToolbarSize());
                        if(this.showCloseButton)
                        {
                            BarBounds.Width-=CaptionButtonWidth;
                        }
                    }
                }
                // clientBounds covers the side image strip, which lies directly left of the items
                // and runs from the top inset to the bottom of the items.
                if(s_i==eBarState.Docked && sideImage.Picture!=null)
                    clientBounds=new Rectangle(left-sideImage.Picture.Width,t_docktop,sideImage.Picture.Width,top-t_docktop);
                newsize=new Size(left+itemContainer.WidthInternal+ph+t_dockright,top+t_dockbottom);
            }
            else
            {
                // Measure mode computes the size first and then restores the container's size,
                // orientation, wrapping and stretch. It recalculates the container so the items
                // are laid out again with their previous settings. LeftInternal and TopInternal
                // are never changed in this mode.
                newsize=new Size(left+itemContainer.WidthInternal+ph+t_dockright,top+t_dockbottom);
                itemContainer.WidthInternal=saved_w;
                itemContainer.HeightInternal=saved_h;

                itemContainer.Orientation=o_i;
                itemContainer.WrapItems=w_i;
                itemContainer.Stretch=stretch_o;

                itemContainer.RecalcSize();
            }
            return newsize;
        }

        /// <summary>
        /// Runs the Office2000 layout in apply mode against the bar's current Size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Size GetOffice2000Size()
        {
            Size s=this.LayoutOffice2000(false,Size,itemContainer.Orientation,barState,itemContainer.WrapItems);
            return s;
        }

        /// <summary>
        /// Follows the same apply and measure protocol as LayoutStandard, with Office2000 insets. A
        /// docked bar with a border gets 2 on each side, and a floating bar gets a fixed 22 top and
        /// 4 on the other sides whether themed or not. It has no resize-handle case, no extra
        /// rounded-border pixel and no right-to-left repositioning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Size LayoutOffice2000(bool change_state, Size c, eOrientation o, eBarState s, bool w)
        {
            Size newsize=Size.Empty;
            int t_dockbottom=0, t_dockright=0, t_docktop=0, pw=0, ph=0, saved_w=0, saved_h=0;

            eOrientation o_i = itemContainer.Orientation;
            eBarState s_i = this.barState;
            bool stretch_o = itemContainer.Stretch;
            bool w_i = itemContainer.WrapItems;

            itemContainer.IsRightToLeft = RightToLeft == RightToLeft.Yes;
            
            if (change_state)
            {
                itemContainer.Orientation = o;
                s_i = s;
                itemContainer.WrapItems = w;
                if (s == eBarState.Docked)
                    itemContainer.Stretch = isAnchored;
                else
                {
                    if (itemContainer.LayoutType == eLayoutType.DockContainer)
                        itemContainer.Stretch = isAnchored;
                    else
                        itemContainer.Stretch = false;
                }
            }

            if (s_i == eBarState.Docked)
            {
                if (this.borderType != eBorderType.None)
                {
                    t_dockbottom = 2; t_docktop = 2;
                    pw = 2; ph = 2;
                }
            }
            else if (s_i == eBarState.Floating)
            {
                // Floating insets here do not depend on theming or on the grab handle style.
                t_docktop = 22; pw = 4; ph = 4; t_dockbottom = 4;
            }
            else
            {
                t_docktop = GetTopOffset(); pw = GetLeftOffset(); ph = GetRightOffset(); t_dockbottom = GetBottomOffset();
            }

            int left = pw, top = t_docktop;

            if (itemContainer.LayoutType == eLayoutType.DockContainer && !autoHideActive && IsMdiTabsVisible())
            {
                if (itemContainer.VisibleSubItems > 1 || (hideWhenEmpty && itemContainer.VisibleSubItems == 1 && barState != eBarState.Floating))
                {
                    switch (this.tabStripAlignment)
                    {
                        case eTabStripAlignment.Top:
                            top += MinimumBarSize;
                            break;
                        case eTabStripAlignment.Left:
                            left += MinimumBarSize;
                            break;
                        case eTabStripAlignment.Right:
                            t_dockright = MinimumBarSize;
                            break;
                        default:
                            t_dockbottom += MinimumBarSize;
                            break;
                    }
                }
            }

            // Handle sidebar image
            if (s_i == eBarState.Docked && this.sideImage.Picture != null)
            {
                left += this.sideImage.Picture.Width;
            }
            else if (s_i == eBarState.Docked || this.BarState == eBarState.AutoHide)
            {
                if (grabHandleStyle != eGrabHandleStyle.None)
                {
                    // Any horizontal bar that is not a dock container reserves 7 pixels on the
                    // left, regardless of handle style or right-to-left. This branch tests
                    // LayoutType != DockContainer, where LayoutStandard tests for Toolbar.
                    if (itemContainer.Orientation == eOrientation.Horizontal && itemContainer.LayoutType != eLayoutType.DockContainer)
                    {
                        left += 7;
                    }
                    else // Menu
                    {
                        if (this.grabHandleStyle == eGrabHandleStyle.Caption)
                        {
                            top += GetMinimumToolbarSize();
                        }
                        else if (grabHandleStyle == eGrabHandleStyle.CaptionTaskPane || grabHandleStyle == eGrabHandleStyle.CaptionDotted)
                        {
                            top += GetCaptionSize();
                        }
                        else
                        {
                            top += 7;
                        }
                    }
                }
            }

            if (change_state == false)
            {
                itemContainer.TopInternal = top;
                itemContainer.LeftInternal = left;
            }
            else
            {
                saved_h = itemContainer.HeightInternal;
                saved_w = itemContainer.WidthInternal;
            }

            if (change_state == false)
            {
                if (s_i == eBarState.Popup)
                {
                    itemContainer.WidthInternal = gripWidth;
                }
                else
                {
                    itemContainer.WidthInternal = c.Width - left - ph - t_dockright;
                    itemContainer.HeightInternal = c.Height - top - t_dockbottom;
                }
            }
            else
            {
                itemContainer.WidthInternal = c.Width - left - ph - t_dockright;
                itemContainer.HeightInternal = c.Height - top - t_dockbottom;
            }
            
            // With no visible items the container is set to 36x24 without a RecalcSize, in both
            // modes and for every layout type. This differs from LayoutStandard, which exempts
            // dock containers and Document docking.
            if (itemContainer.VisibleSubItems == 0)
            {
                itemContainer.WidthInternal = 36;
                itemContainer.HeightInternal = 24;
            }
            else
            {
                itemContainer.RecalcSize();
            }
            top += itemContainer.HeightInternal;

            if (change_state == false)
            {
                // bounds always starts at the left inset, since this routine does not shift items
                // for right-to-left.
                bounds = new Rectangle(left, t_docktop, itemContainer.WidthInternal, top);
            }

            if (change_state == false)
            {
                // In the docked or auto-hide grab area, a horizontal bar that is not a dock
                // container gets an ExpandButtonWidth-wide strip at pw as tall as the items. Other
                // layouts get a top strip whose height depends on the handle style.
                if ((s_i == eBarState.Docked || this.BarState == eBarState.AutoHide) && grabHandleStyle != eGrabHandleStyle.None)
                {
                    if (itemContainer.Orientation == eOrientation.Horizontal && itemContainer.LayoutType != eLayoutType.DockContainer)
                    {
                        BarBounds = new Rectangle(pw, t_docktop, ExpandButtonWidth, top);
                    }
                    else
                    {
                        if (this.grabHandleStyle == eGrabHandleStyle.Caption)
                        {
                            BarBounds = new Rectangle(pw, t_docktop, itemContainer.WidthInternal + left - pw + t_dockright, GetMinimumToolbarSize());
                        }
                        else if (grabHandleStyle == eGrabHandleStyle.CaptionTaskPane || grabHandleStyle == eGrabHandleStyle.CaptionDotted)
                        {
                            BarBounds = new Rectangle(pw, t_docktop, itemContainer.WidthInternal + left - pw + t_dockright, GetCaptionSize());
                        }
                        else
                        {
                            BarBounds = new Rectangle(pw, t_docktop, itemContainer.WidthInternal + left - pw + t_dockright, ExpandButtonWidth);
                        }
                    }
                }
                else if (s_i == eBarState.Floating)
                {
                    // A floating caption sits at (4,4), with GetCaptionSize height for a task pane
                    // caption and 15 otherwise. Both variants are narrowed by CaptionButtonWidth
                    // when the close button shows.
                    if (grabHandleStyle == eGrabHandleStyle.CaptionTaskPane)
                    {
                        BarBounds = new Rectangle(4, 4, itemContainer.WidthInternal + t_dockright, GetCaptionSize());
                    }
                    else
                    {
                        BarBounds = new Rectangle(4, 4, itemContainer.WidthInternal + t_dockright, 15);
                    }
                    if (this.showCloseButton)
                    {
                        BarBounds.Width -= CaptionButtonWidth;
                    }
                }
                if (s_i == eBarState.Docked && sideImage.Picture != null)
                    clientBounds = new Rectangle(left - sideImage.Picture.Width, t_docktop, sideImage.Picture.Width, top - t_docktop);
                newsize = new Size(left + itemContainer.WidthInternal + ph + t_dockright, top + t_dockbottom);
            }
            else
            {
                // Measure mode restores the container's size, orientation, wrapping and stretch,
                // then recalculates it, just as LayoutStandard does.
                newsize = new Size(left + itemContainer.WidthInternal + ph + t_dockright, top + t_dockbottom);
                itemContainer.WidthInternal = saved_w;
                itemContainer.HeightInternal = saved_h;

                itemContainer.Orientation = o_i;
                itemContainer.WrapItems = w_i;
                itemContainer.Stretch = stretch_o;

                itemContainer.RecalcSize();
            }
            return newsize;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeSubItems()
        {
            // Nothing happens without a rootItem. Each of its sub items is collapsed, marked not
            // displayed, parented to rootItem, given the bar's containerControl and given the
            // root's orientation, before the container's item collection is synchronized.
            if(this.rootItem!=null)
            {
                foreach(BaseItem item in rootItem.SubItems)
                {
                    item.Expanded=false;
                    item.SetParent(this.rootItem);
                    item.ContainerControl=containerControl;
                    item.Displayed=false;
                    item.Orientation=rootItem.Orientation;
                }
                this.itemContainer.SubItems.SyncItems();
            }
        }
        #endregion

        #region DotNetBar method implementations
        /// <summary>
        /// Called by the container objects to provide new size for image allowing them to refresh the image sizes
        /// based on new size.
        /// </summary>
        /// <exclude/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RefreshOwnerImages()
        {
            // Image sizes are refreshed only when owner implements IOwner and exposes a non-null
            // Images value.
            if (owner != null && owner is IOwner && ((IOwner)owner).Images != null)
                itemContainer.RefreshImageSize();
        }
        #endregion
    }
}
