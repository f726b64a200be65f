namespace QuasaVex
{
  using System;
  using System.Collections;
  using System.Drawing.Design;
  using System.Windows.Forms;
  using QuasaVex;
  using QuasaVex.Design;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.ComponentModel.Design.Serialization;

  public partial class Bar : Control, IOwnerMenuSupport, HostSupport.IBarLayoutSupport, IOwner, IOwnerLocalize, IBarImageSize, ISupportInitialize, IRenderingSupport, IAccessibilitySupport, IDockInfo, QuasaVex.Design.IBarDesignerServices, ICustomSerialization
  {
    #region Implementation
    #region ShowToolTips
    /// <summary>
    /// Indicates whether Tooltips are shown on Bar and it's sub-items.
    /// </summary>
    [Browsable(true), FenriNexBrowsable(true), Category("Run-time Behavior"), Description("Indicates whether Tooltips are shown on Bar and it's sub-items."), DefaultValue(true)]
    public bool ShowToolTips
    {
      get { return isOpaque; }
      set { isOpaque = value; }
    }
    #endregion

    #region Layout state
    internal bool IsLayoutDirty()
    {
      return isSuspendedLayout;
    }

    internal void SetLayoutDirty(bool value)
    {
      // Refresh only when the flag really changes, to avoid needless repaints.
      if (isSuspendedLayout != value)
      {
        isSuspendedLayout = value;
        Refresh();
      }
    }
    #endregion

    #region IOwnerMenuSupport Members
    bool IOwnerMenuSupport.PersonalizedAllVisible
    {
      get { return false; }
      set { }
    }

    bool IOwnerMenuSupport.ShowFullMenusOnHover
    {
      get { return true; }
      set { }
    }

    bool IOwnerMenuSupport.AlwaysShowFullMenus
    {
      get
      {
        return false;
      }
      set
      {
      }
    }

    void IOwnerMenuSupport.RegisterPopup(PopupItem objPopup)
    {
      // A popup that is already registered is ignored, so the hooks below and the owner assignment
      // run once for it.
      if (childBars.Contains(objPopup))
        return;
      if (!this.DesignMode)
      {
        // The application focus hook is installed only while isLoadingDefinition is false. Setting
        // it right after hooking keeps later registrations from hooking again.
        if (!isLoadingDefinition)
        {
          Registration.OwnerHookManager.HookApplicationFocus(this);
          isLoadingDefinition = true;
        }
        // The owner form is hooked only outside design mode. HookOwnerForm does nothing when no
        // form is found, so a later registration tries again.
        if (!formHooked)
        {
          this.HookOwnerForm();
        }
      }
      else
      {
        // In design mode no form hooks are made. Only the accessibility info is created, once.
        if (accessibilityInfo == null)
          accessibilityInfo = new Monitoring.BarAccessibilityInfo(this);
      }
      childBars.Add(objPopup);
      // The owner is set after the popup joins childBars, and only if it differs, so an already
      // owned popup is not reassigned.
      if (objPopup.GetOwner() != this)
        objPopup.SetOwner(this);
    }

    void IOwnerMenuSupport.UnregisterPopup(PopupItem objPopup)
    {
      if (childBars.Contains(objPopup))
        childBars.Remove(objPopup);
      // Once the last popup is gone, the form hooks and accessibility info are released. This also
      // runs when the popup was never registered but the list is empty.
      if (childBars.Count == 0)
      {
        this.UnhookOwnerForm();
        if (accessibilityInfo != null)
        {
          accessibilityInfo.Dispose();
          accessibilityInfo = null;
        }
      }
    }

    /// <summary>
    /// Causes event relay to parent control if no child popup control
    /// is directly under pointer.
    /// </summary>
    /// <returns>True if popup was hit, otherwise false</returns>
    bool IOwnerMenuSupport.RelayMouseHover()
    {
      foreach (PopupItem objPopup in childBars)
      {
        System.Windows.Forms.Control c = objPopup.PopupControl;
        // Popups without a control, or not under the pointer, are skipped. The first popup that
        // matches handles the hover and stops the search.
        if (c == null || !c.DisplayRectangle.Contains(c.PointToClient(System.Windows.Forms.Control.MousePosition))) continue;
        if (c is MenuPanel)
        {
          ((MenuPanel)c).RouteMouseHover();
        }
        else if (c is Bar)
        {
          ((Bar)c).RouteMouseHover();
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Closes all popups that are registered with bar.
    /// </summary>
    void IOwnerMenuSupport.ClosePopups()
    {
      this.CloseAllPopups();
    }

    /// <summary>
    /// Closes all popups that are registered with bar.
    /// </summary>
    internal void CloseAllPopups()
    {
      // Snapshot the list first. Enumerating an ArrayList while it changes throws
      // InvalidOperationException, so a copy lets every popup close even if one leaves childBars
      // during the loop.
      ArrayList a = new ArrayList(childBars);
      foreach (PopupItem objItem in a)
      {
        objItem.ClosePopup();
      }
    }

    void IOwnerMenuSupport.InvokePopupClose(PopupItem item, System.EventArgs e)
    {
      if (this.popupClose != null)
        this.popupClose(item, e);
    }

    void IOwnerMenuSupport.InvokePopupContainerLoad(PopupItem item, System.EventArgs e)
    {
      if (this.popupContainerLoad != null)
        this.popupContainerLoad(item, e);
    }

    void IOwnerMenuSupport.InvokePopupContainerUnload(PopupItem item, System.EventArgs e)
    {
      if (this.popupContainerUnload != null)
        this.popupContainerUnload(item, e);
    }

    void IOwnerMenuSupport.InvokePopupOpen(PopupItem item, PopupOpenEventArgs e)
    {
      if (this.popupOpen != null)
        this.popupOpen(item, e);
    }

    void IOwnerMenuSupport.InvokePopupShowing(PopupItem item, System.EventArgs e)
    {
      if (this.popupShowing != null)
        this.popupShowing(item, e);
    }

    bool IOwnerMenuSupport.ShowPopupShadow
    {
      get { return true; }
    }
    eMenuDropShadow IOwnerMenuSupport.MenuDropShadow
    {
      get { return eMenuDropShadow.SystemDefault; }
      set { }
    }

    ePopupAnimation IOwnerMenuSupport.PopupAnimation
    {
      get { return ePopupAnimation.SystemDefault; }
      set { }
    }

    bool IOwnerMenuSupport.AlphaBlendShadow
    {
      get { return true; }
      set { }
    }
    #endregion

    #region IOwner Members

    /// <summary>
    /// Sets the currently expanded subitem.
    /// </summary>
    /// <param name="objItem">Item to be marked as expanded.</param>
    void IOwner.SetExpandedItem(BaseItem objItem)
    {
      // Items whose parent is a PopupItem are not tracked. The call returns without collapsing the
      // current expanded item.
      if (objItem != null && (objItem.Parent is PopupItem))
        return;
      // The previous item is collapsed only if it is still expanded, before the new one is stored.
      // Passing null just clears the tracking.
      if (expandedItem != null)
      {
        if (expandedItem.Expanded)
          expandedItem.Expanded = false;
        expandedItem = null;
      }

      expandedItem = objItem;
    }

    /// <summary>
    /// Returns item that is currently Expanded.
    /// </summary>
    BaseItem IOwner.GetExpandedItem()
    {
      return expandedItem;
    }

    /// <summary>
    /// Occurs when item focus changes.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
    public event EventHandler FocusItemChange
    {
      add { focusItemChanged += value; }
      remove { focusItemChanged -= value; }
    }

    /// <summary>
    /// Sets the currently focused item.
    /// </summary>
    /// <param name="objFocusItem">Item to be marked focused</param>
    void IOwner.SetFocusItem(BaseItem objFocusItem)
    {
      // A Bar docked as a document hands focus to its owner, so owner and document share one
      // focused item. Note the getter also checks that owner is IOwner, while the setter casts
      // directly.
      if (this.DockSide == eDockSide.Document && owner != null)
      {
        ((IOwner)owner).SetFocusItem(objFocusItem);
        return;
      }

      // OnLostFocus fires only when focus moves to a different item. Setting the same item again
      // still calls OnGotFocus and raises FocusItemChange.
      if (focusItem != null && focusItem != objFocusItem)
      {
        focusItem.OnLostFocus();
      }

      focusItem = objFocusItem;
      if (focusItem != null)
        focusItem.OnGotFocus();

      // The event is raised even when focus is cleared to null.
      if (focusItemChanged != null)
        focusItemChanged(this, new EventArgs());
    }

    /// <summary>
    /// Returns currently focused item.
    /// </summary>
    BaseItem IOwner.GetFocusItem()
    {
      if (this.DockSide == eDockSide.Document && owner != null && owner is IOwner)
      {
        return ((IOwner)owner).GetFocusItem();
      }
      return focusItem;
    }

    /// <summary>
    /// Returns whether container is in design-time mode.
    /// </summary>
    bool IOwner.DesignMode
    {
      get
      {
        return this.DesignMode;
      }
    }

    /// <summary>
    /// Display Design-time context menu
    /// </summary>
    /// <param name="objItem">Item that triggered design time context menu</param>
    void IOwner.DesignTimeContextMenu(BaseItem objItem)
    {

    }

    /// <summary>
    /// Removes item from unique keyboard shortcuts collection.
    /// </summary>
    /// <param name="objItem">Item to register.</param>
    void IOwner.RemoveShortcutsFromItem(BaseItem objItem)
    {
      // Items with an empty ShortcutString skip their own entries, but their sub-items are still
      // visited recursively.
      if (objItem.ShortcutString != "")
      {
        Shortcuts.ShortcutBucket si = null;
        foreach (eShortcut s in objItem.Shortcuts)
        {
          if (shortcuts.ContainsKey(s))
          {
            si = (Shortcuts.ShortcutBucket)shortcuts[s];
            try
            {
              // A bucket is dropped as soon as its last item leaves, so shortcuts only ever holds
              // buckets with items. An ArgumentException from the removal is swallowed.
              si.Items.Remove(objItem.Id);	// Remove item's key
              if (si.Items.Count == 0) // No more items left for this shortcut
                shortcuts.Remove(si.Shortcut); // Remove shortcut
            }
            catch (System.ArgumentException)
            {
            }
          }
        }
      }
      foreach (BaseItem objSubItem in objItem.SubItems)
        ((IOwner)this).RemoveShortcutsFromItem(objSubItem);
    }

    /// <summary>
    /// Adds item to unique keyboard shortcuts collection.
    /// </summary>
    /// <param name="objItem">Item to register.</param>
    void IOwner.AddShortcutsFromItem(BaseItem objItem)
    {
      if (objItem.ShortcutString != "")
      {
        // Item has shortcuts
        Shortcuts.ShortcutBucket si = null;
        foreach (eShortcut s in objItem.Shortcuts)
        {
          // The bucket for a shortcut is created on first use and keyed by its own Shortcut value.
          if (shortcuts.ContainsKey(s))
          {
            si = (Shortcuts.ShortcutBucket)shortcuts[s];
          }
          else
          {
            si = new Shortcuts.ShortcutBucket(s);
            shortcuts.Add(si.Shortcut, si);
          }
          // If Add rejects an Id already present with ArgumentException, the item stays registered
          // once per shortcut and the duplicate is ignored.
          try
          {
            si.Items.Add(objItem.Id, objItem);
          }
          catch (System.ArgumentException)
          {
          }
        }
      }

      // Sub-items are registered recursively, so adding a top item covers the whole tree below it.
      foreach (BaseItem objSubItem in objItem.SubItems)
        ((IOwner)this).AddShortcutsFromItem(objSubItem);
    }

    /// <summary>
    /// Indicates whether accelerator letters for menu or toolbar commands are underlined regardless of current Windows settings.
    /// </summary>
    /// <remarks>
    /// You can set this property to true if your designer supports keyboard shortcuts and might display them without waiting for input from the user.
    /// </remarks>
    [Browsable(true), FenriNexBrowsable(false), Category("Run-time Behavior"), Description("Indicates whether accelerator letters for menu or toolbar commands are underlined regardless of current Windows settings."), DefaultValue(false)]
    public bool AlwaysDisplayKeyAccelerators
    {
      get
      {
        return alwaysDisplayAccelerators;
      }
      set
      {
        // A repaint is needed because accelerator underlining changes how text is drawn; assigning
        // the same value does nothing.
        if (alwaysDisplayAccelerators != value)
        {
          alwaysDisplayAccelerators = value;
          Refresh();
        }
      }
    }

    /// <summary>
    /// Gets and sets the Form container.
    /// </summary>
    System.Windows.Forms.Form IOwner.ParentForm
    {
      get { return FindForm(); }
      set { /* do nothing */}
    }

    /// <summary>
    /// Indicates the active MDI form. Used by MDISystemItem and MDIListItem.
    /// </summary>
    System.Windows.Forms.Form IOwner.ActiveMdiChild
    {
      get
      {
        System.Windows.Forms.Form MdiForm = this.FindForm();
        // A form that is not an MDI container, or no form at all, gives null.
        if (MdiForm == null) return null;
        return (MdiForm.IsMdiContainer ? MdiForm.ActiveMdiChild : null);
      }
    }

    /// <summary>
    /// Returns the MdiClient for MDI form. This method is used to get correct
    /// MdiClient for the form to support third party MDI containers. The component
    /// needs the handle of MdiClient to perform Mdi operations like SelectTaskItem etc.
    /// </summary>
    /// <param name="MdiForm">Form that represents MDI form</param>
    /// <returns>Returns the MdiClient for MDI form.</returns>
    System.Windows.Forms.MdiClient IOwner.GetMdiClient(System.Windows.Forms.Form MdiForm)
    {
      return Drawing.GradientBrushFactory.GetMdiClient(MdiForm);
    }

    /// <summary>
    /// Causes items to be customized when the OptionsBar.EndCustomize method is called.
    /// </summary>
    void IOwner.Customize()
    {
    }

    #region Images
    /// <summary>
    /// Gets and sets the bar's image list. When specified, images are used from
    /// this image list for all sub-items that do not directly have their Images
    /// property set.
    /// </summary>
    [Browsable(true), FenriNexBrowsable(false), Category("Data"), Description("ImageList for images used on Items. Images specified here will always be used on menu-items and are by default used on all Bars."), DefaultValue(null)]
    public System.Windows.Forms.ImageList Images
    {
      get { return images; }
      set
      {
        // The Disposed handler is detached from the old list before the swap. Disposing a list no
        // longer assigned cannot then clear the new one.
        if (images != null)
          images.Disposed -= new EventHandler(OnImageListDisposed);
        images = value;
        if (images != null)
          images.Disposed += new EventHandler(OnImageListDisposed);
      }
    }

    /// <summary>
    /// Gets or sets the ImageList for medium-sized images used on Items.
    /// </summary>
    [Description("ImageList for medium-sized images used on Items."), Browsable(true), Category("Data"), DefaultValue(null)]
    public System.Windows.Forms.ImageList ImagesMedium
    {
      get { return imagesMedium; }
      set
      {
        if (imagesMedium != null)
          imagesMedium.Disposed -= new EventHandler(OnImageListDisposed);
        imagesMedium = value;
        if (imagesMedium != null)
          imagesMedium.Disposed += new EventHandler(OnImageListDisposed);
      }
    }

    /// <summary>
    /// Gets or sets the ImageList for large-sized images used on Items.
    /// </summary>
    [Description("ImageList for large-sized images used on Items."), Browsable(true), Category("Data"), DefaultValue(null)]
    public System.Windows.Forms.ImageList ImagesLarge
    {
      get { return disabledImages; }
      set
      {
        // This property stores its list in disabledImages; OnImageListDisposed matches on the same
        // field.
        if (disabledImages != null)
          disabledImages.Disposed -= new EventHandler(OnImageListDisposed);
        disabledImages = value;
        if (disabledImages != null)
          disabledImages.Disposed += new EventHandler(OnImageListDisposed);
      }
    }

    /// <summary>
    /// When an assigned ImageList is disposed, the property holding it is set to null through its
    /// setter, which also removes this handler.
    /// </summary>
    private void OnImageListDisposed(object sender, EventArgs e)
    {
      if (sender == (object)images)
      {
        this.Images = null;
      }
      else if (sender == disabledImages)
      {
        this.ImagesLarge = null;
      }
      else if (sender == imagesMedium)
      {
        this.ImagesMedium = null;
      }
    }
    #endregion

    #region ISupportInitialize Members

    /// <summary>
    /// Signals the object that serialization and initialization of object is about to happen.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public void BeginInit()
    {
      initializing = true;
    }

    /// <summary>
    /// Signals the object that serialization is done and object is initialized with values.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public void EndInit()
    {
      // Layout is recalculated once at the end of initialization. A document-docked Bar inside a
      // DockSite lets the site lay out all its bars instead of sizing itself.
      initializing = false;
      if (this.DockSide == eDockSide.Document && Parent is DockSite)
      {
        ((DockSite)Parent).RecalcLayout();
      }
      else
        RecalcSize();
      // AutoHide is applied only after layout, from the value requested during initialization, and
      // only when it differs.
      if (this.AutoHide != autoHideRequested)
        this.AutoHide = autoHideRequested;
    }
    #endregion

    #region Designer
    BarBaseControlDesigner QuasaVex.Design.IBarDesignerServices.Designer
    {
      get { return designer; }
      set { designer = value; }
    }

    void IOwner.InvokeResetDefinition(BaseItem item, EventArgs e)
    {
    }

    bool IOwner.ShowResetButton
    {
      get { return false; }
      set { }
    }
    #endregion
    #region Customizable Menus
    void IOwner.InvokeUserCustomize(object sender, EventArgs e)
    {
    }
    void IOwner.InvokeEndUserCustomize(object sender, EndUserCustomizeEventArgs e)
    {
    }
    #endregion

    #region IOwner Support for visual style
    bool IOwner.ShowShortcutKeysInToolTips
    {
      get { return true; }
      set { }
    }
    #endregion

    #region External Drag & Drop
    void IOwner.StartItemDrag(BaseItem item)
    {
      // External drag starts only at design time with a designer attached. At run time the call
      // does nothing.
      if (this.DesignMode && designer != null)
        designer.StartExternalDrag(item);
    }

    BaseItem IOwner.DragItem
    {
      get
      {
        return null;
      }
    }

    bool IOwner.DragInProgress
    {
      get
      {
        return false;
      }
    }
    #endregion
    #region Application events
    void IOwner.OnApplicationActivate()
    {

    }
    void IOwner.OnApplicationDeactivate()
    {
      // Deactivation closes every registered popup; activation needs no action.
      this.CloseAllPopups();
    }
    void IOwner.OnParentPositionChanging()
    {
    }

    #region MDI Support
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void HookOwnerForm()
    {
      // The flag is set before the form lookup and cleared again when there is no form yet. A Bar
      // not yet placed on a form stays unhooked and can be hooked on the next registration.
      if (formHooked) return;
      formHooked = true;
      Form f = FindForm();
      if (f == null)
      {
        formHooked = false;
        return;
      }
      f.Resize += new EventHandler(OnOwnerFormResize);
      f.Deactivate += new EventHandler(OnOwnerFormDeactivate);
      DotNetBarManager.AttachOwner(this, f);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UnhookOwnerForm()
    {
      // Clearing the flag first means a second call returns at once. When the form can no longer
      // be found, the event handlers are left attached.
      if (!formHooked) return;
      formHooked = false;
      Form f = FindForm();
      if (f == null)
        return;
      DotNetBarManager.DetachOwner(this, f);
      f.Resize -= new EventHandler(OnOwnerFormResize);
      f.Deactivate -= new EventHandler(OnOwnerFormDeactivate);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnOwnerFormResize(object sender, EventArgs e)
    {
      // Resize also fires when the window is minimized. Only the minimized state closes the
      // popups; ordinary resizing leaves them open.
      Form f = FindForm();
      if (f != null && f.WindowState == FormWindowState.Minimized)
        ((IOwner)this).OnApplicationDeactivate();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnOwnerFormDeactivate(object sender, EventArgs e)
    {
      // Deactivation alone does not close popups here. They close only when the form is minimized.
      Form f = FindForm();
      if (f != null && f.WindowState == FormWindowState.Minimized)
        ((IOwner)this).OnApplicationDeactivate();
    }
    #endregion

    #endregion
    #endregion

    #region Auto hide and layout state
    internal bool IsSuppressAutoHide()
    {
      return altKeyConsumed;
    }

    internal void SetSuppressAutoHide(bool value)
    {
      altKeyConsumed = value;
    }

    internal bool IsPendingLayout()
    {
      return isFullRow;
    }
    #endregion
    #endregion
  }

}
