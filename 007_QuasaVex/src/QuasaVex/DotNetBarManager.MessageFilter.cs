/*
 * Handles the keyboard and mouse messages that reach the DotNetBarManager through
 * HostSupport.IBarLayoutSupport, builds the customize context menu, resets menu usage data and
 * forwards popup and item events to subscribers. OnSysKeyDown and OnSysKeyUp share the
 * pendingMenuKey and activateOnKeyUp flags, so a key-down the menu already handled stops the
 * matching key-up from toggling menu focus. The key and mouse hooks read openPopups and treat its
 * last entry as the topmost popup when deciding whether input belongs to a popup or should close
 * it. Each hook returns a boolean to the host, and OnMouseWheel and OnMouseDown always return
 * false.
 */
namespace QuasaVex {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Text;
    using System.Collections;
    using QuasaVex.Design;
    using System.Drawing.Design;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Represents the DotNetBar Manager component
    /// </summary>
    public partial class DotNetBarManager: Component, IOwnerMenuSupport, IOwner, IExtenderProvider, IOwnerItemEvents, IOwnerBarSupport, IOwnerLocalize, ICustomSerialization, IOwnerAutoHideSupport, HostSupport.IBarLayoutSupport {
        #region IOwnerMenuSupport Implementation
        /// <summary>
        /// Runs Alt and F10 handling first, then F1–F12 shortcuts, then menu-bar mnemonics, and
        /// finally mnemonics on every bar while Alt is held. Returns true as soon as one step
        /// handles the key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool HostSupport.IBarLayoutSupport.OnSysKeyDown(IntPtr hWnd, IntPtr wParam, IntPtr lParam) {
            if (!hookEnabled || DesignMode)
                return false;
            // In an MDI child, keys are ignored while the MDI parent does not have focus, so only
            // the active frame reacts.
            if (hostForm != null && hostForm.IsMdiChild && hostForm.MdiParent != null && !hostForm.MdiParent.Focused)
                return false;
            Bar b = this.GetMenuBar();
            if (b != null && b.ItemsContainer != null && !b.ItemsContainer.DesignMode) {
                GenericItemContainer c = b.ItemsContainer;
                if (c == null)
                    return false;
                // This branch takes Alt (Keys.Menu) on its own, and F10 when f10Enabled is false
                // and either no modifier or only Alt is held.
                if (wParam.ToInt32() == (int)Keys.Menu || (wParam.ToInt32() == (int)Keys.F10 && !f10Enabled && ((Control.ModifierKeys == 0) || Control.ModifierKeys == Keys.Alt))) {
                    // If a menu is already dropped down and the bar holds focus, the key closes
                    // menu focus. pendingMenuKey is set so the key-up that follows does not toggle
                    // focus back on.
                    if (c.ExpandedItem() != null && (b.Focused || b.IsMenuFocused())) {
                        b.ReleaseFocus();
                        b.SetMenuFocus(false);
                        pendingMenuKey = true;
                        return true;
                    }
                }
                else {
                    // Unmodified F1–F12 go to the shortcut check first. With no modifiers the OR
                    // adds nothing, so F5 gives key1 = (int)Keys.F5 = 116.
                    if (Control.ModifierKeys == 0 && (wParam.ToInt32() >= (int)Keys.F1 && wParam.ToInt32() <= (int)Keys.F12)) {
                        int key1 = (int)Control.ModifierKeys | wParam.ToInt32();
                        if (IsShortcutEnabled((eShortcut)key1))
                            return true;
                    }
                    // Any other system key marks the menu key as pending, so the following Alt
                    // key-up leaves menu focus alone.
                    pendingMenuKey = true;
                    if (wParam.ToInt32() >= (int)Keys.Escape && wParam.ToInt32() <= (int)Keys.Divide) {
                        // MapVirtualKey with map type 2 turns the virtual key into its unshifted
                        // character. A result of 0 means there is no character, and the raw key
                        // code is used for the mnemonic match instead.
                        int key = (int)NativeMethods.NativeMethods.MapVirtualKey((uint)(int)wParam, 2);
                        if (key == 0)
                            key = wParam.ToInt32();
                        if (c.ProcessMnemonic(key))
                            return true;
                    }
                }
            }
            else if (b == null && !DesignMode) {
                if (Control.ModifierKeys == 0 && (wParam.ToInt32() >= (int)Keys.F1 && wParam.ToInt32() <= (int)Keys.F12)) {
                    int key1 = (int)Control.ModifierKeys | wParam.ToInt32();
                    if (IsShortcutEnabled((eShortcut)key1))
                        return true;
                }
            }

            // A second mnemonic pass runs on every bar, not only the menu bar, whenever Alt is
            // held with a key above Escape.
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt && wParam.ToInt32() > (int)Keys.Escape && bars != null)
            {
                pendingMenuKey = true;
                int key = 0;
                // With Shift held, ToAscii applied to the current keyboard state gives the shifted
                // character, because MapVirtualKey ignores Shift. Any failure leaves key at 0, and
                // the code falls back to MapVirtualKey.
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
                    try {
                        byte[] state = new byte[256];
                        if (NativeMethods.NativeMethods.GetKeyboardState(state)) {
                            byte[] ch = new byte[2];
                            if (NativeMethods.NativeMethods.ToAscii((uint)(int)wParam, 0, state, ch, 0) != 0)
                                key = ch[0];
                        }
                    }
                    catch (Exception) {
                        key = 0;
                    }
                }
                if (key == 0)
                    key = (int)NativeMethods.NativeMethods.MapVirtualKey((uint)(int)wParam, 2);
                if (key != 0) {
                    // Only enabled, visible bars whose container is not in design mode are offered
                    // the mnemonic. The first bar that accepts it ends the search.
                    foreach (Bar bar in bars) {
                        if (bar.ItemsContainer != null && !bar.ItemsContainer.DesignMode && bar.Enabled && bar.Visible) {
                            if (bar.ItemsContainer.ProcessMnemonic(key))
                                return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Pairs with OnSysKeyDown. A release of Alt or F10 toggles menu-bar focus unless the
        /// key-down already consumed the key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool HostSupport.IBarLayoutSupport.OnSysKeyUp(IntPtr hWnd, IntPtr wParam, IntPtr lParam) {
            if (!hookEnabled || DesignMode)
                return false;
            if (hostForm != null && hostForm.IsMdiChild && hostForm.MdiParent != null && !hostForm.MdiParent.Focused)
                return false;
            if (wParam.ToInt32() == (int)Keys.Menu || wParam.ToInt32() == (int)Keys.F10) {
                // pendingMenuKey is set by OnSysKeyDown when the press was used for something
                // else. Clearing it here makes the suppression last for a single key-up.
                if (pendingMenuKey) {
                    pendingMenuKey = false;
                    return false;
                }
                // activateOnKeyUp also lasts for one key-up. The release is reported as handled
                // without toggling menu focus.
                if (activateOnKeyUp) {
                    activateOnKeyUp = false;
                    return true;
                }
                // Releasing Alt hides the access-key underlines on all visible bars before menu
                // focus is toggled.
                foreach (Bar bar in this.Bars) {
                    if (bar.Visible)
                        bar.HideAccessKeys();
                }


                // The outer test already limits wParam to Alt or F10, so this passes for Alt
                // always and for F10 only when f10Enabled is false.
                if (wParam.ToInt32() == (int)Keys.Menu || (wParam.ToInt32() == (int)Keys.F10 && !f10Enabled)) {
                    Bar b = GetMenuBar();
                    if (b != null && !b.ItemsContainer.DesignMode) {
                        if (b.IsMenuFocused())
                            b.SetMenuFocus(false);
                        else
                            b.SetMenuFocus(true);
                        return true;
                    }
                }
            }
            return false;

        }
        /// <summary>
        /// Mouse-wheel messages are never handled here. The result is always false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool HostSupport.IBarLayoutSupport.OnMouseWheel(IntPtr hWnd, IntPtr wParam, IntPtr lParam) {
            bool _OnMouseWheel = false;
            return _OnMouseWheel;
        }

        /// <summary>
        /// Reports the host form's Modal state, but only while hooking is enabled and a host form
        /// is set. In every other case it reports false.
        /// </summary>
        bool HostSupport.IBarLayoutSupport.IsModal {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                bool _IsModal;
                if (hostForm != null && hookEnabled) {
                    _IsModal = hostForm.Modal;
                }
                else
                    _IsModal = false;
                return _IsModal;
            }
        }

        /// <summary>
        /// Key routing goes first to the topmost open popup that has no parent item, then to a
        /// focused bar, and finally to the shortcut table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool HostSupport.IBarLayoutSupport.OnKeyDown(IntPtr hWnd, IntPtr wParam, IntPtr lParam) {
            bool _IsDesignMode=this.DesignMode;
            if(openPopups.Count>0) {
                // Only a root popup (Parent == null) at the end of openPopups is handled here.
                // Popups nested under an item fall through to the bar and shortcut checks.
                if(((BaseItem)openPopups[openPopups.Count-1]).Parent==null) {
                    PopupItem pi=(PopupItem)openPopups[openPopups.Count-1];
                    Control popCtrl=pi.PopupControl;
                    // The window handle is resolved to its top-level managed control, so a key in
                    // a child control of the popup still counts as belonging to it.
                    Control c=Control.FromChildHandle(hWnd);
                    if(c!=null) {
                        while(c.Parent!=null)
                            c=c.Parent;
                    }
                    bool isOnPopup = false;
                    if (c != null && pi != null) {
                        isOnPopup = pi.IsAnyOnHandle(c.Handle.ToInt32());
                    }
                    bool isMatch = (popCtrl != null && c != null && popCtrl.Handle == c.Handle) ? true : isOnPopup;
                    // Keys from windows outside the popup are forwarded to the popup's
                    // InternalKeyDown, mapped to a character where MapVirtualKey gives one. The
                    // return value still depends on isMatch, which is also true when the top-level
                    // control is the popup control itself.
                    if (!isOnPopup) {
                        Keys key = (Keys)NativeMethods.NativeMethods.MapVirtualKey((uint)(int) wParam, 2);
                        if (key == Keys.None)
                            key = (Keys)wParam.ToInt32();
                        pi.InternalKeyDown(new KeyEventArgs(key));
                    }
                    if (!isMatch) {
                        return false;
                    }
                    else {
                        return !_IsDesignMode;
                    }
                }
            }
            if (this.GetFocusedBar() != null && !_IsDesignMode) {
                bool isMatch = true;
                Control c = Control.FromChildHandle(hWnd);
                if(c!=null) {
                    while(c.Parent!=null)
                        c=c.Parent;
                    // If the key comes from a child window of a menu panel, bar or popup
                    // container, that control keeps the key and the focused bar does not see it.
                    if((c is MenuPanel || c is Bar || c is PopupContainer || c is PopupContainerControl) && c.Handle!= hWnd)
                        isMatch=false;
                }
                if(isMatch) {
                    Keys key = (Keys)NativeMethods.NativeMethods.MapVirtualKey((uint)(int) wParam, 2);
                    if (key == Keys.None)
                        key = (Keys)wParam.ToInt32();
                    this.GetFocusedBar().ProcessKeyDown(new KeyEventArgs(key));
                    return true;
                }
            }
            else {
                // With no focused bar, Escape resets the floating location of the first bar whose
                // IsSuspended returns true, and only that bar.
                if (wParam.ToInt32() == (int)Keys.Escape) {
                    foreach (Bar b in this.Bars) {
                        if (b.IsSuspended()) {
                            b.ResetFloatingLocation();
                            break;
                        }
                    }
                }
            }

            // Shortcuts are checked while hooking is enabled or while a FloatingBarForm is the
            // active form. Unmodified keys below F1, except Delete and Insert, are skipped unless
            // the lParam bit test passes.
            if ((hookEnabled || Form.ActiveForm is FloatingBarForm) && !_IsDesignMode) {
                if (!(wParam.ToInt32() < (int)Keys.F1 && Control.ModifierKeys == 0 && (lParam.ToInt32() & 0x1000000000) == 0 && wParam.ToInt32() != (int)Keys.Delete &&
                    wParam.ToInt32() != (int)Keys.Insert)) {
                    int key = (int)Control.ModifierKeys | wParam.ToInt32();
                    return IsShortcutEnabled((eShortcut)key);
                }
            }
            return false;
        }

        /// <summary>
        /// Reports whether the manager handles a shortcut. GradientBrushFactory.ProcessShortcut
        /// with itemLookup gives the first answer, a key in disabledShortcuts forces false, and the
        /// result is always false while allowAutoHide is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsShortcutEnabled(eShortcut key) {
            bool m = Drawing.GradientBrushFactory.ProcessShortcut(key, itemLookup);
            if (disabledShortcuts != null && disabledShortcuts.Contains(key))
                m = false;
            return allowAutoHide ? false : m;
        }

        /// <summary>
        /// Decides, from the topmost popup downward, whether a click lands on an open popup. Popups
        /// the click misses are collapsed or closed. Always returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool HostSupport.IBarLayoutSupport.OnMouseDown(IntPtr hWnd, IntPtr wParam, IntPtr lParam) {
            if (openPopups != null && !DesignMode) {
                // With no popups open, a click on any window other than the menu bar's own window
                // removes menu focus.
                if (openPopups.Count == 0) {
                    Bar b = this.GetMenuBar();
                    if (b != null && b.IsMenuFocused()) {
                        if (hWnd != b.Handle)
                            b.SetMenuFocus(false);
                    }
                    return false;
                }
                for (int i = openPopups.Count - 1; i >= 0; i--) {
                    PopupItem pu = openPopups[i] as PopupItem;
                    Control popCtrl = pu.ContainerControl as Control;
                    // The click counts as on this popup if its handle belongs to the popup, or if
                    // the window is a MenuPanel, or if any parent is a MenuPanel, a
                    // PopupContainerControl or a type whose name contains the looked-up string. A
                    // last check tests the handle of the top ancestor.
                    bool isOnPopup = pu.IsAnyOnHandle(hWnd.ToInt32());
                    if (!isOnPopup) {
                        Control ctrl = Control.FromChildHandle(hWnd);
                        if (ctrl != null) {
                            if (ctrl is MenuPanel) {
                                isOnPopup = true;
                            }
                            else {
                                while (ctrl.Parent != null) {
                                    ctrl = ctrl.Parent;
                                    if (ctrl.GetType().FullName.IndexOf(StringLookup.StringTable.GetString(126734)) >= 0 || ctrl is MenuPanel || ctrl is PopupContainerControl) {
                                        isOnPopup = true;
                                        break;
                                    }
                                }
                            }
                            if (!isOnPopup)
                                isOnPopup = pu.IsAnyOnHandle(ctrl.Handle.ToInt32());
                        }
                        else {
                            // For a window with no managed control, the lowercased window class
                            // name is tested against a looked-up string.
                            string m = NativeMethods.NativeMethods.GetClassName(hWnd);
                            m = m.ToLower();
                            if (m.IndexOf(StringLookup.StringTable.GetString(126766)) >= 0)
                                isOnPopup = true;
                        }
                    }
                    if (!isOnPopup) {
                        Control ctrl = pu.PopupControl;
                        if (ctrl != null) {
                            while (ctrl.Parent != null)
                                ctrl = ctrl.Parent;
                        }
                        // As a last test, the mouse position inside the bounds of the popup
                        // control's top-level control also counts as a hit.
                        if (ctrl != null && ctrl.Bounds.Contains(Control.MousePosition))
                            isOnPopup = true;
                    }
                    // A hit stops the loop, so this popup and every popup below it stay open.
                    if (isOnPopup) {
                        break;
                    }

                    // isOnPopup is always false here, because a hit breaks out above. popCtrl is
                    // the popup's ContainerControl, and a click on another window toggles
                    // Expanded; collapsing also turns off AutoExpand on the parent item.
                    if (popCtrl != null && hWnd != popCtrl.Handle || isOnPopup) {
                        pu.Expanded = !pu.Expanded;
                        if (!pu.Expanded && pu.Parent != null)
                            pu.Parent.AutoExpand = false;
                    }
                    else {
                        if (popCtrl != null || isOnPopup) {
                            // do nothing if mouse down came from popup control or its parent
                        }
                        else {
                            // close popup immeadiately
                            pu.ClosePopup();
                        }
                    }
                    // Collapsing or closing a popup can empty openPopups, so the loop stops once
                    // the list is empty.
                    if (openPopups.Count == 0)
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the mouse is over none of the open popups. A popup with no
        /// PopupControl, or a window with no managed control, also counts as a match and gives
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool HostSupport.IBarLayoutSupport.OnMouseMove(IntPtr hWnd, IntPtr wParam, IntPtr lParam) {
            if (openPopups.Count > 0) {
                bool isMatch = true;
                foreach (BaseItem pi in openPopups) {
                    Control ctrl = ((PopupItem)pi).PopupControl;
                    Control c = null;
                    if (pi.Parent != null)
                        c = pi.Parent.ContainerControl as Control;
                    Control mouseOver = Control.FromChildHandle(hWnd);
                    // A MenuPanel is replaced by its parent. Any other control is replaced by its
                    // top ancestor when that ancestor is a Bar or a popup container, so it can be
                    // compared with the popup and its parent's container.
                    if (mouseOver is MenuPanel && mouseOver.Parent != null)
                        mouseOver = mouseOver.Parent;
                    else if (mouseOver != null) {
                        Control mouseOver2 = mouseOver;
                        while (mouseOver2.Parent != null)
                            mouseOver2 = mouseOver2.Parent;
                        if (mouseOver2 is Bar || mouseOver2 is PopupContainerControl || mouseOver2 is PopupContainer)
                            mouseOver = mouseOver2;
                    }
                    if (ctrl == null || mouseOver == null || ctrl.Equals(mouseOver) || pi.IsAnyOnHandle(mouseOver.Handle.ToInt32()) || (c != null && c == mouseOver)) {
                        isMatch &= false;
                        break;
                    }

                }
                return isMatch;
            }
            return false;
        }
        #endregion

        #region IOwnerBarSupport Implementation
        /// <summary>
        /// Builds a fresh popup listing the hideable bars as check items, followed by a customize
        /// item, and shows it at the clicked point. Does nothing when the menu is turned off, when
        /// the customize form is open, or in design mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOwnerBarSupport.BarContextMenu(Control bar, MouseEventArgs e) {
            if (!ShowCustomizeContextMenu || customizeForm != null || DesignMode)
                return;
            activePopup = new ButtonItem(StringLookup.StringTable.GetString(126788));
            // The menu uses the style of the first bar, or OfficeXP when there are no bars.
            eDotNetBarStyle eStyle = eDotNetBarStyle.OfficeXP;
            if (bars.Count > 0)
                eStyle = bars[0].Style;
            activePopup.Style = eStyle;
            ButtonItem it;
            foreach (Bar barItem in bars) {
                // Dock containers with no items are skipped. Other dock containers appear only
                // when CanCustomize is set. Bars with empty Text or with CanHide false never
                // appear.
                if (barItem.LayoutType == eLayoutType.DockContainer && barItem.Items.Count == 0)
                    continue;
                if (barItem.CanHide && (barItem.LayoutType == eLayoutType.DockContainer && barItem.CanCustomize || barItem.LayoutType != eLayoutType.DockContainer) &&
                    barItem.Text != "") {
                    it = new ButtonItem();
                    it.Text = barItem.Text;
                    // An auto-hidden bar shows as checked even when it is not visible. Tag carries
                    // the bar to OnCustomizeMenuItemClick.
                    it.Checked = barItem.Visible || barItem.AutoHide;
                    it.SetCheckOnClick(true);
                    it.Tag = barItem;
                    it.Click += new EventHandler(OnCustomizeMenuItemClick);
                    activePopup.SubItems.Add(it);
                }
            }
            it = new ButtonItem(StringLookup.StringTable.GetString(126842));
            // A separator is drawn above the customize item only when at least one bar entry is
            // listed above it.
            if (activePopup.SubItems.Count > 0)
                it.BeginGroup = true;
            using (Localization.Localizer str = new Localization.Localizer(this)) {
                it.Text = str.GetLocalizedString(LocalizationKeys.CustomizeItemCustomize);
            }
            it.SetCheckOnClick(true);
            it.Style = eStyle;
            it.Click += new EventHandler(OnCustomizeMenuItemClick);
            activePopup.SubItems.Add(it);

            // The popup is registered before PopupMenu is called. e.X and e.Y are in bar
            // coordinates and are converted to screen coordinates.
            RegisterPopup(this.activePopup);
            Point p = bar.PointToScreen(new Point(e.X, e.Y));
            this.activePopup.PopupMenu(p);
        }

        /// <summary>
        /// Handles customize popup menu item click
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCustomizeMenuItemClick(Object sender, EventArgs e) {
            // The popup is collapsed first. An item whose Name equals the looked-up string opens
            // Customize, and every other item is a bar entry reached through its Tag.
            BaseItem bi = sender as BaseItem;
            activePopup.Expanded = false;

            if (bi.Name == StringLookup.StringTable.GetString(126864))
                this.Customize();
            else {
                Bar b = bi.Tag as Bar;
                // AutoHide is turned off before Visible is toggled, so the bar changes between
                // docked and hidden rather than staying in its auto-hide state.
                if (b.AutoHide) {
                    b.AutoHide = false;
                }
                // When a dock container with items but none visible is being shown, its first item
                // is made visible so the container is not shown empty.
                if (!b.Visible && b.LayoutType == eLayoutType.DockContainer && b.VisibleItemCount == 0 && b.Items.Count > 0)
                    b.Items[0].Visible = true;
                b.Visible = !b.Visible;
                b.RecalcLayout();
                b.RefreshParentLayout();
            }
            // The popup is disposed and the field is cleared, so the next context menu is built
            // from the current bars.
            activePopup.Dispose();
            activePopup = null;
        }

        #endregion

        #region Personalized Menus

        /// <summary>
        /// Sets RecentlyUsed to false on every personalized item marked VisibleIfRecentlyUsed,
        /// across every bar and every level of subitems through ResetReUsed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetUsageData() {
            foreach (Bar b in bars) {
                foreach (BaseItem bi in b.Items) {
                    IPersonalizedMenuItem piBi = bi as IPersonalizedMenuItem;
                    if (piBi != null && piBi.MenuVisibility == eMenuVisibility.VisibleIfRecentlyUsed)
                        piBi.RecentlyUsed = false;
                    if (bi.SubItems.Count > 0)
                        ResetReUsed(bi);
                }
            }
        }

        /// <summary>
        /// Recursive walk of the subitems. The depth of recursion equals the depth of item nesting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetReUsed(BaseItem bi) {
            foreach (BaseItem bi2 in bi.SubItems) {
                IPersonalizedMenuItem piBi = bi2 as IPersonalizedMenuItem;
                if (piBi != null && piBi.MenuVisibility == eMenuVisibility.VisibleIfRecentlyUsed)
                    piBi.RecentlyUsed = false;
                if (bi2.SubItems.Count > 0)
                    ResetReUsed(bi2);
            }
        }

        /// <summary>
        /// The value is stored in the isPopupOpen field, which BarContextMenu reads through this
        /// property before it builds the menu.
        /// </summary>
        [DefaultValue(true), Browsable(true), Category("Run-time Behavior"), Description("Gets or sets whether customize context menu is shown on all bars or dock sites.")]
        public bool ShowCustomizeContextMenu {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                bool _ShowCustomizeContextMenu = this.isPopupOpen;
                return _ShowCustomizeContextMenu;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.isPopupOpen = value;
            }
        }

        /// <summary>
        /// Stored in personalizedAllVisibleFlag. Hidden from the designer, from serialization and
        /// from IntelliSense.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public bool PersonalizedAllVisible {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                bool _PersistentMenuOpen = this.personalizedAllVisibleFlag;
                return _PersistentMenuOpen;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
    this.personalizedAllVisibleFlag = value;
            }
        }

        #endregion

        #region IOwnerMenuSupport Implementation
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOwnerMenuSupport.ClosePopups() {
            this.CloseAllPopups();
        }

        /// <summary>
        /// Enumerates a copy, because ClosePopup may change openPopups, and an ArrayList throws if
        /// it is changed during foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseAllPopups() {
            ArrayList plist = new ArrayList(this.openPopups);
            foreach (PopupItem item in plist) {
                item.ClosePopup();
            }
        }
        #endregion

        #region IOwnerItemEvents Implementaion
        /// <summary>
        /// Each Invoke method raises its event only when a handler is attached, passing the item as
        /// sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOwnerItemEvents.InvokeItemTextChanged(BaseItem item, System.EventArgs e) {
            if (this.itemTextChangedHandler != null)
                this.itemTextChangedHandler(item, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOwner.InvokeResetDefinition(BaseItem item, System.EventArgs e) {
            if (this.resetDefinitionHandler != null)
                this.resetDefinitionHandler(item, e);
        }
        #endregion

        #region IOwnerMenuSupport Members
        /// <summary>
        /// Popup container load, unload, open, close and showing notifications are forwarded
        /// unchanged to the matching handler fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOwnerMenuSupport.InvokePopupContainerLoad(PopupItem item, System.EventArgs e) {
            if (this.popupContainerLoadHandler != null)
                this.popupContainerLoadHandler(item, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOwnerMenuSupport.InvokePopupContainerUnload(PopupItem item, System.EventArgs e) {
            if (this.popupContainerUnloadHandler != null)
                this.popupContainerUnloadHandler(item, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOwnerMenuSupport.InvokePopupOpen(PopupItem item, PopupOpenEventArgs e) {
            if (this.popupOpenHandler != null)
                this.popupOpenHandler(item, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOwnerMenuSupport.InvokePopupClose(PopupItem item, System.EventArgs e) {
            if (this.popupCloseHandler != null)
                this.popupCloseHandler(item, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOwnerMenuSupport.InvokePopupShowing(PopupItem item, System.EventArgs e) {
            if (this.popupShowingHandler != null)
                this.popupShowingHandler(item, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOwnerItemEvents.InvokeExpandedChange(BaseItem item, EventArgs e) {
            if (this.expandedChangeHandler != null)
                this.expandedChangeHandler(item, e);
        }
        /// <summary>
        /// Forwards a bar's dock notification to barDockHandler with the bar as sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOwnerBarSupport.InvokeBarDock(Bar bar, EventArgs e) {
            if (this.barDockHandler != null)
                this.barDockHandler(bar, e);
        }
        #endregion
    }
}
