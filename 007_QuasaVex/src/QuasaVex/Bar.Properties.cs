/*
 * Shows a Bar in one of three ways and exposes the properties that shape its layout, painting,
 * docking and designer serialization. ShowBar picks a path from barState. A floating bar is moved
 * into a FloatingBarForm host. A popup bar is shown with a resolved window animation and an
 * optional shadow window. A docked bar is shown inside its DockSite and positioned through the
 * site's document UI manager. Visible and Show lead into ShowBar, while a false Visible value that
 * changes the state goes to DoHide. Several setters return early on an unchanged value and
 * otherwise call RecalcLayout, Refresh or Invalidate, often only when the bar is docked or
 * visible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using QuasaVex.Design;
using System.Drawing;
using System.Drawing.Design;
using Xml = System.Xml;
using Drawing;
using Runtime;
using HostSupport;

namespace QuasaVex
{
	/// <summary>
	/// Bar is a WinForms control that can be both docked and floated within and outside of 
    /// client window of the application just like Toolbars in standard Windows app.
	/// </summary>
    public partial class Bar : Control, IOwnerMenuSupport, IBarLayoutSupport, IOwner, IOwnerLocalize, IRenderingSupport, IBarDesignerServices, IDockInfo, ISupportInitialize, IBarImageSize, ICustomSerialization, IAccessibilitySupport
    {
        #region General
        /// <summary>
        /// Makes the bar visible according to its current state. When isHandleCreated is set it
        /// only calls the base Show and Update and returns. Otherwise it branches on barState into
        /// floating, popup and docked handling, and each branch that does not return early ends
        /// with Update.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ShowBar()
        {
            if (isHandleCreated)
            {
                // The base Show is called rather than this class's Show, which sets Visible and
                // would lead back into ShowBar.
                base.Show();
                base.Update();
                return;
            }

            // A floating bar needs a host window. The host is created only on the first show and
            // is reused while floatingHost stays set.
            if (barState == eBarState.Floating)
            {
                if (floatingHost == null)
                {
                    floatingHost = new FloatingBarForm(this);
                    floatingHost.CreateControl();
                    // The bar leaves its current parent before joining the host. A DockSite parent
                    // releases it through DisposeBar, and any other parent removes it from its
                    // Controls collection.
                    if (this.Parent != null)
                    {
                        if (this.Parent is DockSite)
                        {
                            ((DockSite)Parent).DisposeBar(this);
                        }
                        else
                        {
                            this.Parent.Controls.Remove(this);
                        }
                    }
                    this.Parent = null;

                    floatingHost.Controls.Add(this);
                    // Inside the host the bar sits at the host's client origin.
                    base.Location = new Point(0, 0);
                }
                // Runs on every floating show, including the first one right after the host was
                // created. The host is made top-level and visible, and the bar itself is made
                // visible if it was not.
                if (floatingHost != null)
                {
                    floatingHost.TopLevel = true;
                    floatingHost.Visible = true;
                    if (!base.Visible)
                        base.Visible = true;
                    floatingHost.Refresh();
                }
            }
            else if (barState == eBarState.Popup)
            {
                // The popup is left unshown, and Update is skipped, when the root item or its
                // parent is sited in design mode and IsPopupInDesigner reports true.
                if (rootItem != null && (rootItem.Site != null && rootItem.Site.DesignMode || rootItem.Parent != null && rootItem.Parent.Site != null && rootItem.Parent.Site.DesignMode) && IsPopupInDesigner())
                {
                    return;
                }
                else
                {
                    // The animation is resolved in steps. Global animation off yields None.
                    // ManagerControlled defers to the owner's IOwnerMenuSupport.PopupAnimation and
                    // falls back to SystemDefault if there is no such owner or it also says
                    // ManagerControlled. SystemDefault is then replaced by the system setting. For
                    // example, a bar set to ManagerControlled under an owner set to SystemDefault
                    // ends up with whatever GetDefaultPopupAnimation returns.
                    ePopupAnimation popupAnimation = this.popupAnimation;
                    if (!GradientBrushFactory.ShowPopupAnimation())
                        popupAnimation = ePopupAnimation.None;
                    else
                    {
                        IOwnerMenuSupport om = owner as IOwnerMenuSupport;
                        if (popupAnimation == ePopupAnimation.ManagerControlled)
                        {
                            if (om != null)
                                popupAnimation = om.PopupAnimation;
                            if (popupAnimation == ePopupAnimation.ManagerControlled)
                                popupAnimation = ePopupAnimation.SystemDefault;
                        }
                        if (popupAnimation == ePopupAnimation.SystemDefault)
                            popupAnimation = NativeMethods.NativeMethods.GetDefaultPopupAnimation();
                        else if (popupAnimation == ePopupAnimation.Random)
                        {
                            // Next(3) returns 0, 1 or 2, mapped to Fade, Slide and Unfold, so each
                            // has an equal chance. A new Random is created on each show.
                            System.Random r = new Random();
                            int val = r.Next(3);
                            popupAnimation = ePopupAnimation.Fade;
                            if (val == 1)
                                popupAnimation = ePopupAnimation.Slide;
                            else if (val == 2)
                                popupAnimation = ePopupAnimation.Unfold;
                        }
                    }

                    // CachePopupImage is called before the window appears, so it runs ahead of any
                    // animation.
                    if (GradientBrushFactory.VistaMenuAvailable(Style))
                        CachePopupImage(this);

                    // Fade plays only when the OS major version is at least 5. On older systems,
                    // and for None or any value not matched here, the bar is shown with the plain
                    // base Show. Each animated show passes 100 as AnimateWindow's time in
                    // milliseconds.
                    if (popupAnimation == ePopupAnimation.Fade && Environment.OSVersion.Version.Major >= 5)
                        NativeMethods.NativeMethods.AnimateWindow(Handle.ToInt32(), 100, 0x00080000); // AW_BLEND
                    else if (popupAnimation == ePopupAnimation.Slide)
                        NativeMethods.NativeMethods.AnimateWindow(Handle.ToInt32(), 100, 0x00040005); // AW_SLIDE | AW_HOR_POSITIVE | AW_VER_POSITIVE
                    else if (popupAnimation == ePopupAnimation.Unfold)
                        NativeMethods.NativeMethods.AnimateWindow(Handle.ToInt32(), 100, 0x00000005); // AW_HOR_POSITIVE | AW_VER_POSITIVE
                    else
                        base.Show();
                    // After an animated show, a bar that has child controls is refreshed so those
                    // controls are painted.
                    if (popupAnimation != ePopupAnimation.None && Controls.Count > 0)
                        Refresh();

                    // The shadow helper is rebuilt on every popup show. Any previous BarAnimator
                    // is hidden and disposed first, so the field holds only the newest one.
                    if (HasShadow() && ShadowSupported())
                    {
                        if (helperWindow != null)
                        {
                            helperWindow.Hide();
                            helperWindow.Dispose();
                        }
                        helperWindow = new BarAnimator(true);
                        helperWindow.CreateControl();
                        // The shadow is offset 5 pixels right and down and is 2 pixels smaller
                        // than the bar. For a bar at (100, 50) sized 200 by 300, the shadow window
                        // is placed at (105, 55) sized 198 by 298.
                        NativeMethods.NativeMethods.SetWindowPos(helperWindow.Handle, -2, Left + 5, Top + 5, Width-2, Height-2, 0x0050);
						helperWindow.RefreshWindows();
                    }
                }
            }
            else
            {
                // dockIndex holds the bar's position among the DockSite's controls only while this
                // show runs. It is -1 when the parent is not a DockSite, and it is reset to -1 at
                // the end of the branch.
                if (Parent is DockSite)
                    dockIndex = Parent.Controls.IndexOf(this);
                else
                    dockIndex = -1;
                // The plain show is used in these cases: a dock change or another show is in
                // progress, there is no DockSite parent, the site is docked with Fill, or the site
                // has no DocumentDockContainer. Only the remaining case goes through the document
                // UI manager.
                if (isChangingDock || isShowInProgress || !(Parent is DockSite) || Parent.Dock == DockStyle.Fill || ((DockSite)Parent).DocumentDockContainer == null)
                {
                    base.Show();
                }
                else
                {
                    DockSite updateWindow = Parent as DockSite;
                    // isShowInProgress is raised around base.Show so that GrabHandleStyle's setter
                    // skips RecalcLayout while the window appears. Positioning through
                    // SetItemPosition follows once the flag is cleared.
                    isShowInProgress = true;
                    base.Show();
                    isShowInProgress = false;
                    updateWindow.GetDocumentUIManager().SetItemPosition(this, true);

                    // This applies to a bar that is not top-level and shares its
                    // DocumentDockContainer with other documents. Its document is laid out again
                    // with a larger extent, but only when the container's orientation runs along
                    // the DockSite's docked edge.
                    if (!isTopLevel)
                    {
                        DocumentBaseContainer dbc = updateWindow.GetDocumentUIManager().GetDocumentFromBar(this);
                        if (dbc != null && dbc.Parent is DocumentDockContainer)
                        {
                            DocumentDockContainer dockContainer = dbc.Parent as DocumentDockContainer;
                            if (dockContainer.Documents.Count > 1)
                            {
                                if (dockContainer.Orientation == eOrientation.Horizontal && (updateWindow.Dock == DockStyle.Top || updateWindow.Dock == DockStyle.Bottom))
                                {
                                    // The factor is 1 plus the document's own width divided by the
                                    // width left to its siblings. A document 200 wide in a
                                    // container displaying 800 gets 1 + 200 / 600, about 1.333,
                                    // and a new width truncated to 266.
                                    float widthFactor = 1f + (float)(dbc.LayoutBounds.Width) / (float)(dockContainer.DisplayBounds.Width - dbc.LayoutBounds.Width);
                                    dbc.DoAnimationLayout(new Rectangle(dbc.LayoutBounds.X, dbc.LayoutBounds.Y, (int)((float)dbc.LayoutBounds.Width * widthFactor), dbc.LayoutBounds.Height));
                                }
                                else if (dockContainer.Orientation == eOrientation.Vertical && (updateWindow.Dock == DockStyle.Left || updateWindow.Dock == DockStyle.Right))
                                {
                                    // This is the same computation on heights. A document 100 high
                                    // in a container displaying 500 gets 1 + 100 / 400 = 1.25, and
                                    // a new height of 125.
                                    float heightFactor = 1f + (float)(dbc.LayoutBounds.Height) / (float)(dockContainer.DisplayBounds.Height - dbc.LayoutBounds.Height);
                                    dbc.DoAnimationLayout(new Rectangle(dbc.LayoutBounds.X, dbc.LayoutBounds.Y, dbc.LayoutBounds.Width, (int)((float)dbc.LayoutBounds.Height * heightFactor)));
                                }
                            }
                        }
                    }

                    // When the owning DotNetBarManager has SuspendLayout set, the DockSite's
                    // NeedsLayout flag is set.
                    DotNetBarManager manager = Owner as DotNetBarManager;
                    if (manager != null && manager.SuspendLayout)
                    {
                        updateWindow.NeedsLayout = true;
                    }
                }
                dockIndex = -1;
            }
            Update();
        }

        /// <summary>
        /// Returns isChangingDock. The same flag also sends ShowBar's docked branch down its plain
        /// show path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsLayoutSuspended()
        {
            return isChangingDock;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets whether the Bar contains items that are wrapped into next line.
        /// </summary>
        [Browsable(false)]
        public bool WrapItems
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reads the value straight from itemContainer; there is no setter.
                return itemContainer.WrapItems;
            }
        }

        /// <summary>
        /// Gets or sets whether the items will be wrapped into next line when Bar is full. Applies only to Bars that are docked.
        /// </summary>
        [DefaultValue(false),Description("Indicates whether the items will be wrapped into next line when Bar is full. Applies only to Bars that are docked."), FenriNexBrowsable(true), Category("Layout")]
        public bool WrapItemsDock
        {
            // Backed by the hasCaption field. The setter only stores the value and triggers no
            // layout.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.hasCaption; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { hasCaption = value; }
        }
        /// <summary>
        /// Gets or sets whether the items will be wrapped into next line when Bar is full. Applies only to Bars that are floating.
        /// </summary>
        [DefaultValue(true), Browsable(false), Description("Indicates whether the items will be wrapped into next line when Bar is full. Applies only to Bars that are floating."), FenriNexBrowsable(true), Category("Layout")]
        public bool WrapItemsFloat
        {
            // Backed by the allowRearrange field. The setter only stores the value and triggers no
            // layout.
            get { return this.allowRearrange; }
            set { allowRearrange = value; }
        }
        /// <summary>
        /// Indicates the grab handle style of the docked Bars.
        /// </summary>
        [DefaultValue(eGrabHandleStyle.None),Description("Indicates the grab handle style of the docked Bars."), FenriNexBrowsable(true), Category("Appearance")]
        public eGrabHandleStyle GrabHandleStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return grabHandleStyle;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // An unchanged style returns at once, so accessible names and layout are refreshed
                // only on a real change.
                if(grabHandleStyle==value)
                    return;
                grabHandleStyle=value;

                UpdateAccessibleNames();
                // Layout is not recalculated while a show is in progress (isShowInProgress) or while the
                // bar is hidden.
                if(Visible && !isShowInProgress)
                {
                    RecalcLayout();
                }
            }
        }

        /// <summary>
        /// Gets the entire grab handles bounding rectangle.
        /// </summary>
        [Browsable(false),FenriNexBrowsable(false)]
        public Rectangle GrabHandleRect
        {
            // Returns BarBounds unchanged.
            get { return BarBounds;}
        }

        /// <summary>
        /// Determines whether bar can be hidden.
        /// </summary>
        [FenriNexBrowsable(true), DefaultValue(false), Category("Behavior"), Description("Determines whether bar can be hidden.")]
        public bool CanHide
        {
            // Backed by the showCloseButton field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return showCloseButton; }
            set
            {
                if (showCloseButton == value)
                    return;
                showCloseButton = value;

                // Only floating bars, and docked bars whose grab handle style is Caption,
                // CaptionTaskPane or CaptionDotted, are repainted. Other bars skip the Refresh.
                if (barState == eBarState.Floating || (barState == eBarState.Docked && (grabHandleStyle == eGrabHandleStyle.Caption || grabHandleStyle == eGrabHandleStyle.CaptionTaskPane || grabHandleStyle == eGrabHandleStyle.CaptionDotted)))
                    Refresh();
                // CreateShowCaption runs on every change, whatever the bar's state.
                CreateShowCaption();
                // For a bar shown as a tabbed document the tab strip is resized, and it is
                // repainted only outside design mode.
                if (tabStrip != null && GradientBrushFactory.IsTabbedDocument(this))
                {
                    tabStrip.RecalcSize();
                    if (!DesignMode)
                    {
                        tabStrip.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets docked border style.
        /// </summary>
        [FenriNexBrowsable(true), DefaultValue(eBorderType.None), Category("Appearance"), Description("Indicates border style when Bar is docked.")]
        public eBorderType DockedBorderStyle
        {
            // Backed by the borderType field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return borderType;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if(borderType==value)
                    return;

                borderType=value;

                // Layout is recalculated only for a visible docked bar. A floating or hidden bar
                // just keeps the new value.
                if(barState==eBarState.Docked && Visible)
                    RecalcLayout();
            }
        }
        
        /// <summary>
        /// Gets or sets whether floating bar is hidden when application loses focus.
        /// </summary>
        [FenriNexBrowsable(true), DefaultValue(true), Browsable(false), Category("Docking"), Description("Indicates whether floating bar is hidden when application loses focus.")]
        public bool HideFloatingInactive
        {
            get { return this.hideFloatingInactive;}
            set{hideFloatingInactive=value;}
        }

        /// <summary>
        /// Gets or sets whether tab navigation buttons are shown for tabbed dockable bars.
        /// </summary>
        [FenriNexBrowsable(true), DefaultValue(false), Category("Docking"), Description("Indicates whether tab navigation buttons are shown for tabbed dockable bars.")]
        public bool TabNavigation
        {
            // Backed by the isResizing field. A change of value calls CreateShowCaption.
            get { return isResizing; }
            set
            {
                if (isResizing != value)
                {
                    isResizing = value;
                    CreateShowCaption();
                }
            }
        }

        /// <summary>
        /// Gets or sets the border line color when docked border is a single line.
        /// </summary>
        [FenriNexBrowsable(true), Category("Appearance"), Description("Indicates the border line color when docked border is a single line.")]
        public Color SingleLineColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get  { return this.borderColor;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set  
            {
                // Only a visible docked bar with a SingleLine border repaints. Otherwise the color
                // is only stored.
                if(borderColor!=value)
                {
                    borderColor = value;
                    if(barState==eBarState.Docked && Visible && borderType==eBorderType.SingleLine)
                        Refresh();
                }
            }
        }
        /// <summary>
        /// SystemColors.ControlDark is treated as the default, so only other colors are persisted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSingleLineColor()
        {
            return borderColor!=SystemColors.ControlDark;
        }

        /// <summary>
		/// Gets or Sets the whether the Bar is visible at design-time or run-time.
		/// </summary>
		[FenriNexBrowsable(true), DefaultValue(true)]
        public new bool Visible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // A floating bar that has a host reports the FloatingBarForm's visibility rather
                // than the control's own flag.
                if(barState==eBarState.Floating && floatingHost!=null)
                    return  floatingHost.Visible;
                else
                    return base.Visible;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // isChildBar records the requested value on every set, even when nothing else
                // changes.
                isChildBar=value;

                // The early exit compares base.Visible, the control's own flag. A false request
                // reapplies false to the base before returning.
                if(base.Visible==value)
                {
                    if(!value) base.Visible=false;
                    return;
                }

                // True goes through ShowBar's state-specific show, and false goes through DoHide.
                if(value)
                {
                    ShowBar();
                }
                else
                {
                    DoHide();
                }
            }
        }

        /// <summary>
        /// Gets the visible Item count.
        /// </summary>
        [Browsable(false)]
        public int VisibleItemCount
        {
            // Reads VisibleSubItems from itemContainer.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return itemContainer.VisibleSubItems;}
        }

        /// <summary>
        /// Scans Items in collection order and returns the first item whose Visible is true. An
        /// empty collection, or one whose items are all hidden, gives null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private BaseItem FirstVisibleItem()
        {
            foreach(BaseItem pi in this.Items)
            {
                if(pi.Visible==true)
                    return pi;
            }
            return null;
        }

        /// <summary>
        /// Determines whether end-user can drag and drop items on the Bar.
        /// </summary>
        [Browsable(false), FenriNexBrowsable(true), DefaultValue(true), Category("Behavior"), Description("Determines whether end-user can drag and drop items on the Bar.")]
        public bool AcceptDropItems
        {
            get { return acceptDropItems; }
            set { acceptDropItems = value; }
        }

        /// <summary>
        /// Gets or sets whether items on the Bar can be customized by end-users.
        /// </summary>
        /// <remarks>
        /// Setting this property to True will make items on the Bar available to be dragged-and-dragged or removed by the
        /// end-user.
        /// </remarks>
        [Browsable(true), DefaultValue(true), Category("Behavior"), Description("Gets or sets whether items on the Bar can be customized.")]
        public bool CanCustomize
        {
            get 
            {
                // Without an itemContainer the bar reports false.
                if(itemContainer!=null)
                    return itemContainer.CanCustomize;
                return false;
            }
            set
            {
                // The setter does nothing while DesignMode is true, and it also does nothing when
                // itemContainer is null.
                if(DesignMode)
                    return;
                if(itemContainer!=null)
                    itemContainer.CanCustomize=value;
            }
        }

        /// <summary>
        /// Displays the bar and makes it visible.
        /// </summary>
        public void Show()
        {
            // Same as setting Visible to true, which runs ShowBar when the bar is not already
            // visible.
            Visible = true;
        }

        /// <summary>
        /// Hides the bar from view. Equal to setting the Visible property to False.
        /// </summary>
        public void Hide()
        {
            // AutoHide is switched off before hiding. RecalcLayout then runs on every call, even
            // when the bar was already hidden.
            if (this.AutoHide)
                this.AutoHide = false;
            Visible = false;
            RecalcLayout();           
        }
        #endregion

        #region Custom serialization
        /// <summary>
        /// Gets or sets whether the Bar is a custom bar.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CustomBar
        {
            // Backed by the customBar field; the designer neither shows nor serializes it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return this.customBar;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set{customBar = value;}
        }
        #endregion

        #region New Name Property
        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        [FenriNexBrowsable(true), Category("Design"), Description("Bar name that can be used to identify Bar from code."), Browsable(false)]
        public new string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Name;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Site.Name is updated too, so the sited component's name matches the control
                // name. Without a site only the control name changes.
                base.Name = value;
                if (Site != null) Site.Name = value;
            }
        }
        #endregion

        #region Image Size
        /// <summary>
        /// Gets or sets the value indicating the Image size to be used on this Bar.
        /// </summary>
        [FenriNexBrowsable(true), DefaultValue(eBarImageSize.Default), Category("Behavior"), Description("Specifies the Image size that will be used by items on this bar.")]
        public eBarImageSize ImageSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return imageSize; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                // itemContainer refreshes its image sizes before RecalcLayout runs, so layout
                // follows the size change.
                if (imageSize == value)
                    return;
                imageSize = value;
                itemContainer.RefreshImageSize();
                RecalcLayout();
            }
        }
        #endregion

        #region Layout Type
        /// <summary>
        /// Gets or sets the value indicating whether Bar acts as a toolbar or a dock container.
        /// </summary>
        [FenriNexBrowsable(true), DefaultValue(eLayoutType.Toolbar), Category("Layout"), Description("Indicates Bar layout type."), Browsable(true)]
        public eLayoutType LayoutType
        {
            // The getter falls back to Toolbar when itemContainer is null.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { if (itemContainer == null) return eLayoutType.Toolbar; return this.itemContainer.LayoutType; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                if (itemContainer.LayoutType == value)
                    return;
                itemContainer.LayoutType = value;
                // Accessible names are refreshed before the layout is recalculated.
                UpdateAccessibleNames();
                RecalcLayout();
            }
        }
        #endregion

        #region EqualButtonSize
        /// <summary>
        /// Gets or sets the value indicating whether buttons are resized to be equal and match the size of the largest button on the Bar.
        /// </summary>
        [FenriNexBrowsable(true), DefaultValue(false), Category("Behavior"), Description("Indicates that buttons will be automatically resized to match the size of the largest button on the bar."), Browsable(true)]
        public bool EqualButtonSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.itemContainer.EqualButtonSize; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                // An unchanged value returns without a layout pass.
                if (itemContainer.EqualButtonSize == value)
                    return;
                itemContainer.EqualButtonSize = value;
                RecalcLayout();
            }
        }
        #endregion
        
        #region Dock Position
        /// <summary>
        /// The dock position is stored in the cornerRadius field. GetDockPosition and
        /// SetDockPosition read and write it with no range check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetDockPosition()
		{
			return cornerRadius;
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetDockPosition(int value)
		{
			cornerRadius=value;
		}
        #endregion

        #region Antialias
        /// <summary>
        /// Anti-aliasing
        /// </summary>
        [DefaultValue(false), Category("Appearance"), Description("Gets or sets whether anti-aliasing is used while painting.")]
        public bool AntiAlias
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return this.antiAlias;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Invalidate repaints the bar with the new setting.
                if(antiAlias==value) return;
                antiAlias=value;
                Invalidate();
            }
        }
        #endregion

        #region Fade Effect
        /// <summary>
        /// Gets or sets whether buttons use a fade animation when mouse goes on/off the button.
        /// </summary>
        [DefaultValue(false), Category("Appearance"), Description("Indicates whether mouse over fade effect for buttons is enabled.")]
        public bool FadeEffect
        {
            // Only stored; nothing is repainted when it changes, and ShouldUseFadeEffect decides
            // whether it takes effect.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return fadeEffect;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set{fadeEffect = value;}
        }
        #endregion

        #region Fade private
        /// <summary>
        /// Returns true only when fadeEffect is on and each condition holds: not in design mode,
        /// the container style passes VistaMenuAvailable, desktop composition is off, the bar is
        /// not themed and TextDrawingHelper.UseTextRenderer is false. With fadeEffect on and
        /// composition enabled, the middle test fails and the result is false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool ShouldUseFadeEffect()
        {
            if (!this.DesignMode && GradientBrushFactory.VistaMenuAvailable(itemContainer.Style) && (!fadeEffect || !NativeMethods.NativeMethods.IsCompositionEnabled()) && !IsThemed && !TextDrawingHelper.UseTextRenderer)
                return fadeEffect;
            return false;
        }
        #endregion

        #region Colors
        /// <summary>
        /// Gets or sets the Color of the Bar Background.
        /// </summary>
        [Browsable(true), FenriNexBrowsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Description("Specifies background color of the Bar.")]
        public override Color BackColor
        {
            // The color lives on itemContainer when one exists. The Control's own BackColor is
            // used only without a container.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                if (itemContainer != null)
                {
                    return itemContainer.BackColor;
                }
                else
                    return base.BackColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            { 
                if(itemContainer!=null)
                    itemContainer.BackColor=value;
                else
                    base.BackColor=value;
                // Invalidate runs on every set, even when the value is the same.
                Invalidate();
            }
        }

        /// <summary>
        /// Resets the background color to the default color.
        /// </summary>
        [Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
        public override void ResetBackColor()
        {
            // With a container, Color.Empty is stored, which ShouldSerializeBackColor then treats
            // as not set. Without one, the base color becomes SystemColors.Control. No repaint is
            // requested.
            if(itemContainer!=null)
                itemContainer.BackColor=Color.Empty;
            else
                base.BackColor=SystemColors.Control;
        }

        /// <summary>
        /// Indicates whether the BackColor property should be persisted.
        /// </summary>
        /// <returns>True if property value should be serialized.</returns>
        [Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackColor()
        {
            // Only a non-empty m_BackgroundColor on the container is persisted. A bar without a
            // container never serializes its BackColor here.
            if(itemContainer!=null && !this.itemContainer.m_BackgroundColor.IsEmpty)
                return true;
            return false;
        }
        #endregion

        #region Serialize Size
        /// <summary>
        /// Indicates whether size is serialized.
        /// </summary>
        /// <returns>True if it should be serialized.</returns>
        [Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSize()
        {
            // Size is skipped only for a DockContainer bar whose parent is a DockSite docked with
            // Fill. Every other bar serializes it.
            if (LayoutType == eLayoutType.DockContainer && Parent is DockSite && Parent.Dock == DockStyle.Fill)
                return false;
            return true;
        }
        #endregion
        
        #region Customize Menu
        /// <summary>
        /// Gets or sets the Customize menu to be used instead of default customization user interface.
        /// </summary>
        [Browsable(false), DefaultValue((string)null), Category("Behavior"), Description("Indicates the Customize popup menu.")]
        public PopupItem CustomizeMenu
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{ return customizeMenu;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set{ customizeMenu =value;}
        }
        #endregion
    }
}
