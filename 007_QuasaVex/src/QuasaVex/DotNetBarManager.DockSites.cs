/*
 * Coordinates the manager's floating bars, focused and expanded items, popup registration,
 * customization teardown, and the dock sites and auto-hide panels around a parent control.
 * Dock-site setters set each site's Dock style and call SetManager on it. The Top, Bottom, Left
 * and Right setters either wait for the site to get a parent through ParentChanged or run
 * SetupDockSites at once. Auto-hide panels are created on first request, inserted into the dock
 * site's parent next to the site, and released together by DisposeAutoHidePanels. Popup
 * registration keeps openPopups in step with the hooks that RegisterPopup sets up and
 * UnregisterPopup disposes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Security.Permissions;

namespace QuasaVex
{
	public partial class DotNetBarManager : System.ComponentModel.Component, IOwnerMenuSupport, IOwner, IExtenderProvider, IOwnerItemEvents, IOwnerBarSupport, IOwnerLocalize, ICustomSerialization, IOwnerAutoHideSupport
	{
		/// <summary>
		/// Clears TopMost on floating bars whose parent Form is visible, and EndModalDisplay sets
		/// it back. Both return early when the manager is disposed or bars is null.
		/// </summary>
		public void BeginModalDisplay()
		{
			if(this.IsDisposed) return;
			if(bars==null) return;
			foreach(Bar b in bars)
			{
				// Only floating bars hosted directly in a Form are affected, and only while that
				// Form is visible.
				if(b.DockSide==eDockSide.Floating && b.Parent is Form && b.Parent.Visible==true)
				{
					((Form)b.Parent).TopMost=false;
				}
			}
		}

		public void EndModalDisplay()
		{
			if(this.IsDisposed) return;
			if(bars==null) return;
			foreach(Bar b in bars)
			{
				// The test here is the bar's own Visible flag, not its parent's as in
				// BeginModalDisplay, so a bar hidden in between keeps TopMost false.
				if(b.Visible==true && b.DockSide==eDockSide.Floating && b.Parent is Form)
				{
					if(((Form)b.Parent).TopMost==false)
						((Form)b.Parent).TopMost=true;
				}
			}
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetDesignMode(bool designmode)
		{
			// Each bar takes the new mode before RecalcLayout, so the recalculated layout reflects
			// that mode.
			foreach(Bar b in bars)
			{
				b.SetDesignMode(designmode);
				b.RecalcLayout();
			}
		}
        #region IOwner Implementation
        void IOwner.SetFocusItem(BaseItem objFocusItem)
		{
			// OnLostFocus is raised only when focus moves to a different item. Setting the same
			// item twice calls its OnGotFocus twice and never calls OnLostFocus.
			if(focusItem != null && focusItem != objFocusItem) focusItem.OnLostFocus();	
			focusItem=objFocusItem;
			if(focusItem!=null)
			{
				focusItem.OnGotFocus();
			}
		}

		/// <summary>
		/// Returns current item with focus.
		/// </summary>
		/// <returns>Menu item with focus.</returns>
		BaseItem IOwner.GetFocusItem()
		{
			return focusItem;
		}

		void IOwner.SetExpandedItem(BaseItem objItem)
		{
			// An item whose parent is a PopupItem is ignored, and the current expanded item stays
			// as it is.
			if(objItem!=null && objItem.Parent is PopupItem) return;

			if(expandedItem!=null)
			{
				// The previous item is collapsed before being replaced. Passing the item that is
				// already expanded collapses it and then stores it again.
				if(expandedItem.Expanded) expandedItem.Expanded=false;
				expandedItem=null;
			}
			expandedItem=objItem;
		}

		/// <summary>
		/// Returns expanded parent item
		/// </summary>
		/// <returns>Expanded item</returns>
		BaseItem IOwner.GetExpandedItem()
		{
			return expandedItem;
		}

        /// <summary>
        /// Called when customize of toolbar items is finished or canceled.
        /// </summary>
		[Browsable(false)]
		public void CustomizeClosing()
		{
			// The flag is cleared first, even on the early return below.
			customizing=false;

			// User changed toolbar customization...
			if(disabledControls==null)
				return;

			foreach(Control c in disabledControls)
			{
				c.Enabled=true;
			}

			disabledControls.Clear();
			disabledControls=null;
			customizeForm=null;
            // The close event fires after customizeForm is set to null, so handlers already see
            // GetCustomizeForm return null.
            if (customizeCloseHandler != null)
                customizeCloseHandler(this, new EventArgs());
            if (clearItemsOnClose)
            {
                // The flag is reset before clearing, so Items is cleared only on the first close
                // after the flag was set.
                clearItemsOnClose = false;
                this.Items.Clear();
            }
		}

		/// <summary>
		/// Dispalays design-time context menu that is used to display list of
		/// bars for control.
		/// </summary>
		void IOwner.DesignTimeContextMenu(BaseItem objItem)
		{
			// An open customize form takes precedence; otherwise the context-menu event is raised
			// with a null ButtonItem only when contextMenuEnabled is true.
			if(customizeForm!=null)
			{
				customizeForm.DesignTimeContextMenu(objItem);
			}
			else if(contextMenuEnabled==true)
			{
                OnCustomizeContextMenu(objItem, null);
            }
		}

		/// <summary>
		/// Called when top level parent position is about to change. All child bars should
		/// do their thing.
		/// </summary>
		void IOwner.OnParentPositionChanging()
		{
			if(bars!=null)
			{
				// Looping over a copied array means any change to bars made while the loop runs
				// cannot break the enumeration.
				Bar[] barArray=new Bar[bars.Count];
				bars.CopyTo(barArray);
				foreach(Bar b in barArray)
				{
					// Messages go only to floating bars that are not disposed and already have a
					// window handle, since Handle is read here.
					if(!b.IsDisposed && b.IsHandleCreated && b.BarState==eBarState.Floating)
						NativeMethods.NativeMethods.PostMessage(b.Handle.ToInt32(), 1125,0,0);
				}
			}
		}

		/// <summary>
        /// Called when any item's drag operation begins.
        /// <param name="objitem">Dragged item</param>
		/// </summary>
		void IOwner.StartItemDrag(BaseItem objItem)
		{
			// The start-drag handler is raised first, with the item as sender. Without a customize
			// form nothing else happens.
			if(customizeStartItemDragHandler!=null) customizeStartItemDragHandler(objItem,EventArgs.Empty);
			if(customizeForm!=null)
			{
				// The item is collapsed and stored on the customize form before the message is
				// posted, so the form can read DragItem when it handles the message.
				objItem.Expanded=false;
				customizeForm.DragItem=objItem;
				NativeMethods.NativeMethods.PostMessage(customizeForm.Handle.ToInt32(),1731,0,0);
			}
		}

		/// <summary>
		/// Gets the item that is being dragged.
		/// </summary>
		BaseItem IOwner.DragItem
		{
			get
			{
                // Outside customization there is no drag item and DragInProgress is false.
                if (customizeForm != null)
                    return customizeForm.DragItem;
				return null;
			}
		}

		/// <summary>
		/// Gets whether drag and drop operation is in progress.
		/// </summary>
		bool IOwner.DragInProgress
		{
			get
			{
				if(customizeForm!=null)
					return customizeForm.DragInProgress;
				return false;
			}
		}
        #endregion

		#region Internal Implementation

		internal Form GetCustomizeForm()
		{
			return customizeForm;
		}

        internal void OnCustomizeContextMenu(object sender, ButtonItem cm)
        {
            // cm may be null, as it is when called from DesignTimeContextMenu.
            if (customizeContextMenuHandler != null)
                customizeContextMenuHandler(sender, new CustomizeContextMenuEventArgs(cm));
        }
        #endregion

        #region IOwnerMenuSupport Implementation

        /// <summary>
		/// Registers temporary item that displays popup menu.
		/// </summary>
		/// <param name="objPopup">Item that contains popup menu.</param>
		public void RegisterPopup(PopupItem objPopup)
		{
			// Registering a popup that is already in the list does nothing, so it cannot be added
			// twice.
			if(openPopups.Contains(objPopup)) return;

			// At run time without designTimeMode, the manager is registered once with
			// OwnerHookManager and customizeEnabled records that. With designTimeMode at run time,
			// or in the designer, a BarAccessibilityInfo is created if none exists yet.
			if(!this.DesignMode)
			{
				if(!customizeEnabled && !designTimeMode)
				{
					Registration.OwnerHookManager.RegisterHookOwner(this);
					customizeEnabled=true;
				}
				else if(designTimeMode && contextMenuHook==null)
					contextMenuHook=new Monitoring.BarAccessibilityInfo(this);
			}
			else
			{
				if(contextMenuHook==null)
                    contextMenuHook = new Monitoring.BarAccessibilityInfo(this);
			}

			// The owner is set only when the popup has none, so a popup that already has an owner
			// keeps it.
			openPopups.Add(objPopup);
			if(objPopup.GetOwner()==null) 
                objPopup.SetOwner(this);
		}

        /// <summary>
        /// Used on demand to explicitly relay mouse events even if they are 
        /// available automatically via Windows SetWindowHook API. This can be used if
        /// mouse is over other application and calls to SetWindowHook are canceled
        /// by Windows.
        /// </summary>
        bool IOwnerMenuSupport.RelayMouseHover()
        {
            // Only the first open popup whose control contains the cursor is handled. The method
            // returns true for it even when that control is neither a MenuPanel nor a Bar.
            foreach (PopupItem pi in openPopups)
            {
                Control pc = pi.PopupControl;
                if (pc != null)
                {
                    Point p = pc.PointToClient(Control.MousePosition);
                    if (pc.ClientRectangle.Contains(p))
                    {
                        if (pc is MenuPanel)
                            ((MenuPanel)pc).RelayMouseHover();
                        else if (pc is Bar)
                            ((Bar)pc).RelayMouseHover();
                        return true;
                    }
                }
            }

            return false;
        }

		/// <summary>
		/// Unregisters popup menu.
		/// </summary>
		/// <param name="objPopup">Item that opens popup menu.</param>
		public void UnregisterPopup(PopupItem objPopup)
		{
			// contextMenuHook is disposed only once the last popup is removed. With designTimeMode
			// set at run time it is kept.
			if(openPopups.Contains(objPopup))openPopups.Remove(objPopup);
			if(openPopups.Count==0 && contextMenuHook!=null)
			{
				if(designTimeMode && !this.DesignMode)
					return;
				contextMenuHook.Dispose();
				contextMenuHook=null;
			}
		}
		#endregion

		/// <summary>
		/// Reads and writes the field documentDockSite. Assigning null just clears the field; a
		/// non-null site is docked to the top and given this manager.
		/// </summary>
		[DefaultValue(null), Browsable(false)]
		public DockSite ToolbarTopDockSite
		{
			get{return documentDockSite;}
			set{
				documentDockSite=value;
				if(documentDockSite!=null)
                {
                    documentDockSite.Dock = DockStyle.Top;
                    documentDockSite.SetManager(this);
				}
			}
		}

		/// <summary>
		/// Backed by contentDockSite and docked to the bottom.
		/// </summary>
		[DefaultValue(null), Browsable(false)]
		public DockSite ToolbarBottomDockSite
		{
			get{return contentDockSite;}
			set{
				contentDockSite=value;
				if(contentDockSite!=null)
                {
                    contentDockSite.Dock = DockStyle.Bottom;
                    contentDockSite.SetManager(this);
				}
			}
		}

		/// <summary>
		/// Backed by floatLeftDockSite and docked to the left.
		/// </summary>
		[DefaultValue(null), Browsable(false)]
		public DockSite ToolbarLeftDockSite
		{
			get{return floatLeftDockSite;}
			set{
				floatLeftDockSite=value;
				if(floatLeftDockSite!=null)
                {
                    floatLeftDockSite.Dock = DockStyle.Left;
                    floatLeftDockSite.SetManager(this);
				}
			}
		}

		/// <summary>
		/// Backed by floatRightDockSite and docked to the right.
		/// </summary>
		[DefaultValue(null), Browsable(false)]
		public DockSite ToolbarRightDockSite
		{
			get{return floatRightDockSite;}
			set{
				floatRightDockSite=value;
				if(floatRightDockSite!=null)
                {
                    floatRightDockSite.Dock = DockStyle.Right;
                    floatRightDockSite.SetManager(this);
				}
			}
		}

		/// <summary>
		/// With no parent yet, setup waits for the site's ParentChanged event. Otherwise the site
		/// is set up now, and this is the only side setter that also runs SetupUserControl when the
		/// parent is a UserControl.
		/// </summary>
		[Browsable(false)]
		public DockSite TopDockSite
		{
			get{return topDockSite;}
			set{
				topDockSite=value;
				if(topDockSite!=null)
				{
                    topDockSite.Dock = DockStyle.Top;
                    topDockSite.SetManager(this);
					if(topDockSite.Parent==null)
                        topDockSite.ParentChanged += new System.EventHandler(DockSiteParentChanged);
					else
					{
						if(topDockSite.Parent is UserControl)  SetupUserControl();
                        SetupDockSites();
                        RefreshBarsDesignTime();
					}
				}
			}
		}

		[Browsable(false)]
		public DockSite BottomDockSite
		{
			get{return bottomDockSite;}
			set{
				// Same sequence as TopDockSite, without the UserControl step.
				bottomDockSite=value;
				if(bottomDockSite!=null)
				{
                    bottomDockSite.Dock = DockStyle.Bottom;
                    bottomDockSite.SetManager(this);
                    if (bottomDockSite.Parent == null)
                        bottomDockSite.ParentChanged += new System.EventHandler(DockSiteParentChanged);
					else
					{
					    SetupDockSites();
                        RefreshBarsDesignTime();
					}
				}
			}
		}

		[Browsable(false)]
		public DockSite LeftDockSite
		{
			get{return leftDockSite;}
			set
			{
				leftDockSite=value;
				if(leftDockSite!=null)
				{
                    leftDockSite.Dock = DockStyle.Left;
                    leftDockSite.SetManager(this);
					if(leftDockSite.Parent==null)
                        leftDockSite.ParentChanged += new System.EventHandler(DockSiteParentChanged);
                    else
                    {
                        SetupDockSites();
                        RefreshBarsDesignTime();
                    }
				}
			}
		}

		/// <summary>
		/// Does work only in the designer, and only after all four side sites are assigned and
		/// parented. Whichever setter completes that set is the call that runs ProcessDelayedItems
		/// on each bar; earlier calls return here.
		/// </summary>
		private void RefreshBarsDesignTime()
		{
			if(!DesignMode) return;
			if(topDockSite==null || bottomDockSite==null || leftDockSite==null || rightDockSite==null) return;
			if(topDockSite.Parent==null || bottomDockSite.Parent==null || leftDockSite.Parent==null || rightDockSite.Parent==null) return;

			// Assign bars
			foreach(Bar bar in this.Bars)
			{
				bar.ProcessDelayedItems();
			}
		}

		[Browsable(false)]
		public DockSite RightDockSite
		{
			get{return rightDockSite;}
			set{
				rightDockSite=value;
				if(rightDockSite!=null)
				{
                    rightDockSite.Dock = DockStyle.Right;
                    rightDockSite.SetManager(this);
					if(rightDockSite.Parent==null)
                        rightDockSite.ParentChanged += new System.EventHandler(DockSiteParentChanged);
					else
					{
					    SetupDockSites();
                        RefreshBarsDesignTime();
					}
				}
			}
		}

		/// <summary>
		/// Unlike the side sites, the fill site's Dock style is left as it is.
		/// </summary>
		[DefaultValue(null), Browsable(false)]
		public DockSite FillDockSite
		{
			get{return fillDockSite;}
			set{
				fillDockSite=value;
				if(fillDockSite!=null)
                    fillDockSite.SetManager(this);
			}
		}

		/// <summary>
		/// Creates the panel on first read. It returns null while leftDockSite has no parent, so
		/// callers must expect null. The setter replaces the field without touching any control
		/// already added.
		/// </summary>
		AutoHidePanel IOwnerAutoHideSupport.LeftAutoHidePanel
		{
			get
			{
				if(leftAutoHidePanel==null)
				{
					if(leftDockSite.Parent==null) return null;
					leftAutoHidePanel=new AutoHidePanel();
                    // The panel gets its own clone of the menu font rather than sharing the
                    // SystemInformation instance.
                    leftAutoHidePanel.Font = SystemInformation.MenuFont.Clone() as Font;
					leftAutoHidePanel.SetOwner(this);
					leftAutoHidePanel.Dock=DockStyle.Left;
					// The panel starts with zero width and hidden.
					leftAutoHidePanel.Width=0;
					leftAutoHidePanel.Visible=false;
					leftDockSite.Parent.Controls.Add(leftAutoHidePanel);
					// Places the panel at the site's index or just after it, depending on
					// IsDockedFirst. Example: with the site at index 3, a docked-first site gives
					// the panel index 3 and the site moves to 4; otherwise the panel goes to 4.
					if(leftDockSite.IsDockedFirst())
						leftDockSite.Parent.Controls.SetChildIndex(leftAutoHidePanel,leftDockSite.Parent.Controls.GetChildIndex(leftDockSite));
					else
                        leftDockSite.Parent.Controls.SetChildIndex(leftAutoHidePanel, leftDockSite.Parent.Controls.GetChildIndex(leftDockSite) + 1);
				}
				return leftAutoHidePanel;
			}
			set{leftAutoHidePanel=value;}
		}

		/// <summary>
		/// True only after the getter has created a panel or one was assigned, so checking this
		/// does not create a panel.
		/// </summary>
		bool IOwnerAutoHideSupport.HasLeftAutoHidePanel
		{
			get{return (leftAutoHidePanel!=null);}
		}

		/// <summary>
		/// Same lazy creation as the left panel, stored in rightAutoHidePanel2, with no font
		/// assigned here.
		/// </summary>
		AutoHidePanel IOwnerAutoHideSupport.RightAutoHidePanel
		{
			get
			{
				if(rightAutoHidePanel2==null)
				{
					if(rightDockSite.Parent==null) return null;
					rightAutoHidePanel2=new AutoHidePanel();
					rightAutoHidePanel2.SetOwner(this);
					rightAutoHidePanel2.Dock=DockStyle.Right;
					rightAutoHidePanel2.Width=0;
					rightAutoHidePanel2.Visible=false;
					rightDockSite.Parent.Controls.Add(rightAutoHidePanel2);
					if(rightDockSite.IsDockedFirst())
						rightDockSite.Parent.Controls.SetChildIndex(rightAutoHidePanel2,rightDockSite.Parent.Controls.GetChildIndex(rightDockSite));
					else
                        rightDockSite.Parent.Controls.SetChildIndex(rightAutoHidePanel2, rightDockSite.Parent.Controls.GetChildIndex(rightDockSite) + 1);
				}
				return rightAutoHidePanel2;
			}
			set{rightAutoHidePanel2=value;}
		}

		bool IOwnerAutoHideSupport.HasRightAutoHidePanel
		{
			get{return (rightAutoHidePanel2!=null);}
		}

		/// <summary>
		/// The top panel is stored in the field rightAutoHidePanel, which HasTopAutoHidePanel and
		/// DisposeAutoHidePanels also use for the top panel.
		/// </summary>
		AutoHidePanel IOwnerAutoHideSupport.TopAutoHidePanel
		{
			get
			{
				if(rightAutoHidePanel==null)
				{
					if(topDockSite.Parent==null) return null;
					rightAutoHidePanel=new AutoHidePanel();
                    rightAutoHidePanel.Font = SystemInformation.MenuFont.Clone() as Font;
					rightAutoHidePanel.SetOwner(this);
					rightAutoHidePanel.Dock=DockStyle.Top;
					rightAutoHidePanel.Width=0;
					rightAutoHidePanel.Visible=false;
					topDockSite.Parent.Controls.Add(rightAutoHidePanel);
					if(topDockSite.IsDockedFirst())
						topDockSite.Parent.Controls.SetChildIndex(rightAutoHidePanel,topDockSite.Parent.Controls.GetChildIndex(topDockSite));
					else
                        topDockSite.Parent.Controls.SetChildIndex(rightAutoHidePanel, topDockSite.Parent.Controls.GetChildIndex(topDockSite) + 1);
				}
				return rightAutoHidePanel;
			}
			set{rightAutoHidePanel=value;}
		}

		bool IOwnerAutoHideSupport.HasTopAutoHidePanel
		{
			get{return (rightAutoHidePanel!=null);}
		}

		/// <summary>
		/// Same lazy creation as the left panel, placed beside bottomDockSite and docked to the
		/// bottom.
		/// </summary>
		AutoHidePanel IOwnerAutoHideSupport.BottomAutoHidePanel
		{
			get
			{
				if(bottomAutoHidePanel==null)
				{
					if(bottomDockSite.Parent==null) return null;
					bottomAutoHidePanel=new AutoHidePanel();
                    bottomAutoHidePanel.Font = SystemInformation.MenuFont.Clone() as Font;
					bottomAutoHidePanel.SetOwner(this);
					bottomAutoHidePanel.Dock=DockStyle.Bottom;
					bottomAutoHidePanel.Width=0;
					bottomAutoHidePanel.Visible=false;
					bottomDockSite.Parent.Controls.Add(bottomAutoHidePanel);
					if(bottomDockSite.IsDockedFirst())
						bottomDockSite.Parent.Controls.SetChildIndex(bottomAutoHidePanel,bottomDockSite.Parent.Controls.GetChildIndex(bottomDockSite));
					else
                        bottomDockSite.Parent.Controls.SetChildIndex(bottomAutoHidePanel, bottomDockSite.Parent.Controls.GetChildIndex(bottomDockSite) + 1);
				}
				return bottomAutoHidePanel;
			}
			set{bottomAutoHidePanel=value;}
		}

		bool IOwnerAutoHideSupport.HasBottomAutoHidePanel
		{
			get{return (bottomAutoHidePanel!=null);}
		}

		/// <summary>
		/// Each panel is removed from its parent before being disposed, and its field is set to
		/// null. The next read of the matching property then builds a fresh panel.
		/// </summary>
		private void DisposeAutoHidePanels()
		{
			if(leftAutoHidePanel!=null)
			{
				if(leftAutoHidePanel.Parent!=null)
					leftAutoHidePanel.Parent.Controls.Remove(leftAutoHidePanel);
				leftAutoHidePanel.Dispose();
				leftAutoHidePanel=null;
			}
			if(rightAutoHidePanel2!=null)
			{
				if(rightAutoHidePanel2.Parent!=null)
					rightAutoHidePanel2.Parent.Controls.Remove(rightAutoHidePanel2);
				rightAutoHidePanel2.Dispose();
				rightAutoHidePanel2=null;
			}
			if(rightAutoHidePanel!=null)
			{
				if(rightAutoHidePanel.Parent!=null)
					rightAutoHidePanel.Parent.Controls.Remove(rightAutoHidePanel);
				rightAutoHidePanel.Dispose();
				rightAutoHidePanel=null;
			}
			if(bottomAutoHidePanel!=null)
			{
				if(bottomAutoHidePanel.Parent!=null)
					bottomAutoHidePanel.Parent.Controls.Remove(bottomAutoHidePanel);
				bottomAutoHidePanel.Dispose();
				bottomAutoHidePanel=null;
			}
		}
	}
}
