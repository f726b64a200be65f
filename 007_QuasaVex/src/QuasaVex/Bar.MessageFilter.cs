/*
 * Routes window messages from a host-side hook into the Bar through HostSupport.IBarLayoutSupport,
 * and also carries the Bar's design-time drag and selection handling. Key-down and mouse messages
 * are checked first against childBars, the open popups with the topmost last, which decide whether
 * a popup gets the input, is collapsed, or the message is consumed. Other keys go to the shortcut
 * table or to mnemonics, but only while the owning form is active. The altKeyConsumed and
 * isFullRow flags carry state from system key down to the matching key up. IDockInfo is satisfied
 * by forwarding to the Bar's own members. Design-time drags call UpdateDragMarker repeatedly and
 * then CompleteDrag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using QuasaVex.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace QuasaVex
{
	public partial class Bar: Control, IOwnerMenuSupport, HostSupport.IBarLayoutSupport, IOwner, IDockInfo, IBarImageSize, System.ComponentModel.ISupportInitialize, IAccessibilitySupport, IOwnerLocalize, IRenderingSupport, IBarDesignerServices, QuasaVex.ICustomSerialization
	{
		/// <summary>
		/// The flag is read and cleared by OnSysKeyUp: if it is set and altKeyConsumed is not, the
		/// next Alt or F10 release is consumed.
		/// </summary>
		internal void SetSysKeyPending(bool value)
		{
			isFullRow=value;
		}

		void IOwnerLocalize.InvokeLocalizeString(LocalizeEventArgs e)
		{
			// With no handler attached, e is returned to the caller unchanged.
			if(localizeStringHandler!=null)
				localizeStringHandler(this,e);
		}
		bool HostSupport.IBarLayoutSupport.IsModal
		{
			get
			{
				// A Bar not placed on any form reports itself as not modal.
				Form f=this.FindForm();
				if(f!=null)
					return f.Modal;
				return false;
			}
		}

		#region Handle MouseWheel
		/// <summary>
		/// Always returns false, so wheel messages are never consumed here.
		/// </summary>
		bool HostSupport.IBarLayoutSupport.OnMouseWheel(System.IntPtr hWnd,System.IntPtr wParam, System.IntPtr lParam)
		{
			bool bHandled=false;
			return bHandled;
		}
		#endregion

		#region KeyDown and IsContextPopup
		/// <summary>
		/// Returning true consumes the key. While popups are open, the topmost one decides first;
		/// otherwise only shortcut keys are considered, and only when the form is active.
		/// </summary>
		bool HostSupport.IBarLayoutSupport.OnKeyDown(System.IntPtr hWnd,System.IntPtr wParam, System.IntPtr lParam)
		{
			bool designMode=this.DesignMode;
			if(childBars.Count>0)
			{
				BaseItem popup=(BaseItem)childBars[childBars.Count-1];
				// Mode 2 is passed to MapVirtualKeyCode; when it yields zero the raw virtual-key
				// code in wParam is used instead.
				Keys key=(Keys)(int)NativeMethods.NativeMethods.MapVirtualKeyCode((uint)(int)wParam,2);
				if(key==Keys.None)
					key=(Keys)wParam.ToInt32();
				// A top-level popup (no parent item) or a context popup takes every key; other
				// popups take only Escape, Return and the arrow keys.
				if(popup.Parent==null || IsContextPopup(popup) || key==Keys.Escape || key==Keys.Return || key==Keys.Left || key==Keys.Right || key==Keys.Down || key==Keys.Up)
				{
					PopupItem p=(PopupItem)childBars[childBars.Count-1];
					Control popupControl=p.PopupControl;
					// Climbs to the top-level control of the window that received the message, so
					// a key typed into a child of the popup still counts as on the popup.
					Control ctrl=Control.FromChildHandle(hWnd);
					if(ctrl!=null)
					{
						while(ctrl.Parent!=null)
							ctrl=ctrl.Parent;
					}
					bool bOnPopup=false;
					if(ctrl!=null && p!=null)
						bOnPopup=p.IsAnyOnHandle(ctrl.Handle.ToInt32());
					bool bOnControl=(popupControl!=null && ctrl!=null && popupControl.Handle==ctrl.Handle) || bOnPopup;
					// The key is forwarded to the popup item unless the message already targets
					// the popup's own windows.
					if(!bOnPopup)
						p.InternalKeyDown(new KeyEventArgs(key));
					// When the target is the popup control or popup, returning false lets that
					// window process the key itself; otherwise it is consumed, except in design
					// mode.
					if(bOnControl)
						return false;
					return !designMode;
				}
			}

			Form frm=FindForm();
			bool bActive=false;
			// An MDI child counts as active only when it is its parent's active child; a plain
			// form must be Form.ActiveForm.
			if(frm!=null && (frm==Form.ActiveForm || frm.MdiParent!=null))
				bActive=(frm.MdiParent==null || frm.MdiParent.ActiveMdiChild==frm);
			if(!bActive)
				return false;

			if(wParam.ToInt32()>=(int)Keys.F1 || Control.ModifierKeys!=0 || (lParam.ToInt32() & 0x1000000000L)!=0 || wParam.ToInt32()==(int)Keys.Delete || wParam.ToInt32()==(int)Keys.Insert)
			{
				// Modifier flags and the key code are OR-ed into one value, e.g. Ctrl (0x20000) |
				// S (0x53) gives 0x20053, which is cast to eShortcut.
				int iShortCut=(int)Control.ModifierKeys | wParam.ToInt32();
				return IsShortcutHandled((eShortcut)iShortCut) && !designMode;
			}
			return false;
		}
		/// <summary>
		/// Derived bars can return true so that all keys go to the given popup, as for a parentless
		/// popup.
		/// </summary>
		protected virtual bool IsContextPopup(BaseItem popup)
		{
			return false;
		}
		private bool IsShortcutHandled(eShortcut s)
		{
			if(!IsFormActive())
				return false;

			// The shortcut is run before isWrapped is checked, so a wrapped bar still handles it
			// but reports false to the caller.
			bool bHandled=Drawing.GradientBrushFactory.HandleShortcut(s,shortcutTable);
			if(isWrapped)
				return false;
			return bHandled;
		}
		private bool IsFormActive()
		{
			Form frm=FindForm();
			Form frmActive=Form.ActiveForm;
			if(frm==null)
				return false;
			// For an MDI child, either the child itself or its MDI parent may be the active form,
			// as long as the child is the parent's active child.
			if(frm.IsMdiChild==true && frm.MdiParent!=null)
			{
				if(frm.MdiParent.ActiveMdiChild==frm && (frm==frmActive || frm.MdiParent==frmActive))
					return true;
				else
					return false;
			}
			return (frm==Form.ActiveForm);
		}
		#endregion

		#region IMessageFilter HANDLERS
		/// <summary>
		/// Walks open popups from topmost to bottom. A click inside a popup stops the walk, leaving
		/// it and every popup below open. A click outside collapses or closes the popup and moves
		/// on. Always returns false, so the click still reaches its target window.
		/// </summary>
		bool HostSupport.IBarLayoutSupport.OnMouseDown(System.IntPtr hWnd,System.IntPtr wParam, System.IntPtr lParam)
		{
			if(childBars.Count==0 || DesignMode==true)
				return false;
			for(int i=childBars.Count-1;i>=0;i--)
			{
				PopupItem p=childBars[i] as PopupItem;
				Control c=p.ContainerControl as Control;
				bool bContained=p.IsAnyOnHandle(hWnd.ToInt32());
				if(!bContained)
				{
					Control child=Control.FromChildHandle(hWnd);
					if(child!=null)
					{
						// A click on any MenuPanel, or on a control whose ancestor is a MenuPanel,
						// a PopupContainerControl or has "ColorTable" in its type name, counts as
						// inside the popup.
						if(child is MenuPanel)
						{
							bContained=true;
						}
						else
						{
							while(child.Parent!=null)
							{
								child=child.Parent;
								if(child.GetType().FullName.IndexOf("ColorTable")>=0 || child is MenuPanel || child is PopupContainerControl)
								{
									bContained=true;
									break;
								}
							}
						}
						if(!bContained)	bContained=p.IsAnyOnHandle(child.Handle.ToInt32());
					}
					else
					{
						// Windows that are not .NET controls are matched by class name, so a click
						// in a window whose class contains "toolstripdropdown" is treated as
						// inside.
						string cName=NativeMethods.NativeMethods.GetWindowClassName(hWnd);
						cName=cName.ToLower();
						if(cName.IndexOf("toolstripdropdown")>=0)
							bContained=true;
					}
				}

				if(!bContained)
				{
					// Locate popup container control...
					Control ctrl=p.PopupControl;
					// A last check compares the mouse position with the bounds of the popup
					// control's top-level parent.
					if(ctrl!=null)
					{
						while(ctrl.Parent!=null)
							ctrl=ctrl.Parent;
						if(ctrl!=null && ctrl.Bounds.Contains(Control.MousePosition))
							bContained=true;
					}
				}

				if(bContained)
					return false;
				// If the popup has a container control and the click was not on it, Expanded is
				// toggled, which collapses the open popup. The parent's AutoExpand is turned off
				// so it does not reopen on hover.
				if(c!=null && hWnd!=c.Handle)
				{
					p.Expanded=!p.Expanded;
					if(p.Expanded==false && p.Parent!=null)
						p.Parent.AutoExpand=false;
				}
				else if(c==null)
					p.ClosePopup();
				// Closing one popup can close the others as well, so the loop stops once childBars
				// is empty.
				if(childBars.Count==0)
					break;
			}
			return false;
		}

		/// <summary>
		/// Returns true to swallow the move only for a parentless popup: the move must be on
		/// neither the popup control nor the popup's windows, and the control must have no parent
		/// or its parent must be the target window.
		/// </summary>
		bool HostSupport.IBarLayoutSupport.OnMouseMove(System.IntPtr hWnd,System.IntPtr wParam, System.IntPtr lParam)
		{
			if(childBars.Count>0)
			{
				foreach(BaseItem p in childBars)
				{
					if(p.Parent==null)
					{
						Control ctrl=((PopupItem)p).PopupControl;
						if(ctrl!=null && ctrl.Handle!=hWnd && !p.IsAnyOnHandle(hWnd.ToInt32()) && (ctrl.Parent==null || ctrl.Parent.Handle==hWnd))
							return true;
					}
				}
			}
			return false;
		}

		protected virtual bool InternalSysKeyDown(System.IntPtr hWnd,System.IntPtr wParam, System.IntPtr lParam)
		{
			// 18 is the Alt (Menu) virtual key; pressing Alt with no other modifier closes every
			// open popup first.
			if((int)wParam==18 && Control.ModifierKeys==Keys.Alt)
				this.CloseAllPopups();
			
			Form frm=FindForm();
			if(frm!=null && Drawing.GradientBrushFactory.IsFormKeyboardActive(frm)==true)
			{
				Bar mb=null;
				// Only a bar with MenuBar set takes the menu-bar path; other bars only check
				// shortcuts.
				if(MenuBar)
					mb=this;
				if(mb!=null && mb.ItemsContainer!=null && mb.ItemsContainer.DesignMode==false)
				{
					GenericItemContainer c=mb.ItemsContainer;
					if(c==null)
						return false;
					// 121 is F10. It behaves like Alt only while altMenuEnabled is false and no
					// modifier other than Alt is held.
					if((int)wParam==18 || ((int)wParam==121 && !altMenuEnabled && (Control.ModifierKeys==0 || Control.ModifierKeys==Keys.Alt)))
					{
						// Releasing focus here and setting altKeyConsumed makes the matching key
						// up pass through, so the menu is not reactivated.
						if(c.ExpandedItem()!=null && mb.Focused)
						{
							mb.ReleaseFocus();
							// Do not let Bar to process this since either Bar or ButtonItem will close, reopen popup
							altKeyConsumed=true;
							return true;
						}
					}
					else
					{
						if(Control.ModifierKeys!=0 || ((int)wParam>=(int)Keys.F1 && (int)wParam<=(int)Keys.F12))
						{
							int iShortCut=(int)Control.ModifierKeys | (int)wParam;
							if(IsShortcutHandled((eShortcut)iShortCut))
								return true;
						}
						// Set before the mnemonic lookup so that the later Alt release does not
						// toggle menu-bar focus.
						altKeyConsumed=true;
						// Only codes from Escape (27) to Divide (111) are mapped to characters and
						// tried as mnemonics.
						if((int)wParam>=(int)Keys.Escape && (int)wParam<=(int)Keys.Divide)
						{
							int key=(int)NativeMethods.NativeMethods.MapVirtualKeyCode((uint)(int)wParam,2);
							if(key==0)	key=(int)wParam;
							if(key>0 && c.ProcessMnemonicInternal(key))
								return true;
						}
					}
				}
				else
				{
					if(mb==null && this.DesignMode==false)
					{
						if(Control.ModifierKeys!=0 || ((int)wParam>=(int)Keys.F1 && (int)wParam<=(int)Keys.F12))
						{
							int iShortCut=(int)Control.ModifierKeys | (int)wParam;
							if(IsShortcutHandled((eShortcut)iShortCut))
								return true;
						}
					}
				}
				// With Alt held, any key above Escape is also tried as a mnemonic on
				// itemContainer.
				if(Control.ModifierKeys==Keys.Alt && ((int)wParam)>(int)Keys.Escape)
				{
					altKeyConsumed=true;
					int key=(int)NativeMethods.NativeMethods.MapVirtualKeyCode((uint)(int)wParam,2);
					if(key!=0 && this.DesignMode==false)
					{
						if(itemContainer.ProcessMnemonicInternal(key))
							return true;
					}
				}
				return false;
			}
			return false;
		}
		bool HostSupport.IBarLayoutSupport.OnSysKeyDown(System.IntPtr hWnd,System.IntPtr wParam, System.IntPtr lParam)
		{
			bool bRet=InternalSysKeyDown(hWnd,wParam,lParam);
			return bRet;
		}

		/// <summary>
		/// Only Alt and F10 releases are handled, and in this order: a consumed Alt is cleared and
		/// passed on, then a pending isFullRow is cleared and consumed, and only then does the menu
		/// bar toggle between focused and activated.
		/// </summary>
		bool HostSupport.IBarLayoutSupport.OnSysKeyUp(System.IntPtr hWnd,System.IntPtr wParam, System.IntPtr lParam)
		{
			Form frm=FindForm();
			if(frm!=null && this.DesignMode==false && Drawing.GradientBrushFactory.IsFormKeyboardActive(frm)==true)
			{
				if((int)wParam==18 || (int)wParam==121)
				{
					if(altKeyConsumed==true)
					{
						altKeyConsumed=false;
						return false;
					}
					else if(isFullRow==true)
					{
						isFullRow=false;
						return true;
					}
					else if((int)wParam==18 || ((int)wParam==121 && altMenuEnabled==false))
					{
						Bar mb=null;
						if(MenuBar)
							mb=this;
						if(mb!=null && mb.ItemsContainer.DesignMode==false)
						{
							if(mb.Focused)
								mb.ReleaseFocus();
							else
								mb.ActivateMenuBar();
							return true;
						}
					}
				}
			}
			return false;
		}
		#endregion

		#region IDockInfo
		/// <summary>
		/// Each IDockInfo member forwards to the Bar's member of the same name, with no added
		/// logic.
		/// </summary>
		bool IDockInfo.CanDockTop
		{
			get {return this.CanDockTop;}
		}
		bool IDockInfo.CanDockBottom
		{
			get {return this.CanDockBottom;}
		}
		bool IDockInfo.CanDockLeft
		{
			get {return this.CanDockLeft;}
		}
		bool IDockInfo.CanDockRight
		{
			get {return this.CanDockRight;}
		}
		bool IDockInfo.CanDockDocument
		{
			get {return this.CanDockDocument;}
		}
		Size IDockInfo.MinimumDockSize(eOrientation dockOrientation)
		{
			return MinimumDockSize(dockOrientation);
		}
		Size IDockInfo.PreferredDockSize(eOrientation dockOrientation)
		{
			return PreferredDockSize(dockOrientation);
		}
		bool IDockInfo.Stretch
		{
			get {return this.Stretch;}
			set {this.Stretch=value;}
		}
		int IDockInfo.DockOffset
		{
			get {return DockOffset;}
			set {DockOffset=value;}
		}

		int IDockInfo.DockLine
		{
			get {return DockLine;}
			set {DockLine=value;}
		}
		eOrientation IDockInfo.DockOrientation
		{
			get {return DockOrientation;}
			set {DockOrientation=value;}
		}
		bool IDockInfo.Docked
		{
			get {return this.Docked;}
		}
		Control IDockInfo.DockedSite
		{
			get {return this.DockedSite;}
		}
		eDockSide IDockInfo.DockSide
		{
			get {return this.DockSide;}
			set {this.DockSide = value;}
		}
		void IDockInfo.SetDockLine(int iLine)
		{
			SetDockLine(iLine);
		}
		bool IDockInfo.LockDockPosition
		{
			get {return this.LockDockPosition;}
			set {this.LockDockPosition=value;}
		}
		#endregion

		#region Design-time support
		/// <summary>
		/// Searches for the first site in design mode. It climbs control parents, starting from
		/// Owner when that is a control or from rootItem's container when Owner has no site, then
		/// climbs item parents from rootItem. Returns null at run time.
		/// </summary>
		private ISite GetDesignSite()
		{
			ISite site=null;
			IOwner owner=Owner as IOwner;
			Control c=null;
			if(owner is Control)
			{
				c=owner as Control;
			}
			if(this.rootItem!=null && this.rootItem.ContainerControl is Control && (c==null || c.Site==null))
			{
				c=this.rootItem.ContainerControl as Control;
			}

			if(c!=null)
			{
				while(site==null && c!=null)
				{
					if(c.Site!=null && c.Site.DesignMode)
						site = c.Site;
					else
						c = c.Parent;
				}
			}
			if(site==null && this.rootItem!=null)
			{
				BaseItem p=this.rootItem;
				while(site==null && p!=null)
				{
					if(p.Site!=null && p.Site.DesignMode)
						site = p.Site;
					else
						p = p.Parent;
				}
			}

			return site;
		}

		private void UpdateDragMarker(MouseEventArgs e)
		{
			// The first call starts a drag: it takes the owner's focus item and the highest
			// IDesignTimeProvider in rootItem's parent chain, and captures the mouse. Later calls
			// move the drop marker.
			if(isDragging)
			{
				try
				{
					if(designTimeProvider!=null)
					{
						// The marker is reversible, so drawing it again at the stored position
						// erases it before a new one is drawn.
						designTimeProvider.DrawReversibleMarker(columnIndex,dropBefore);
						designTimeProvider=null;
					}
					InsertPosition pos=designProvider.GetInsertPosition(Control.MousePosition,draggedItem);
					if(pos!=null)
					{
						if(pos.TargetProvider==null)
						{
							// A position with no target shows the No cursor and leaves no marker,
							// so the next call has nothing to erase.
							Cursor.Current=Cursors.No;
						}
						else
						{
							pos.TargetProvider.DrawReversibleMarker(pos.Position,pos.Before);
							columnIndex=pos.Position;
							dropBefore=pos.Before;
							designTimeProvider=pos.TargetProvider;
							Cursor.Current=Cursors.Hand;
						}
					}
					else
					{
						Cursor.Current=Cursors.No;
					}
				}
				catch
				{
					// After any failure the provider is dropped, so the next move does not try to
					// erase a marker that may not be drawn.
					designTimeProvider=null;
				}
			}
			else
			{
				if(owner is IOwner)
					draggedItem=((IOwner)owner).GetFocusItem();
				if(draggedItem!=null)
				{
					BaseItem item=rootItem;
					while(item.Parent is IDesignTimeProvider)
						item=item.Parent;
					designProvider=(IDesignTimeProvider)item;
					isDragging=true;
					Capture=true;
				}
			}
		}

		private void CompleteDrag(MouseEventArgs e)
		{
			ISite site=GetDesignSite();
			if(site==null) return;

			System.ComponentModel.Design.IComponentChangeService chService=
				site.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;

			if(designTimeProvider!=null)
			{
				designTimeProvider.DrawReversibleMarker(columnIndex,dropBefore);

				BaseItem parent=draggedItem.Parent;

				if(parent!=null)
				{
					// Moving within the same parent shifts indices after removal. For example, an
					// item at index 1 dropped at column 3 ends up at 2 once it is removed.
					if(parent==(BaseItem)designTimeProvider && columnIndex>0)
					{
						if(parent.SubItems.IndexOf(draggedItem)<columnIndex)
							columnIndex--;
					}

					// Detach item from it's parent
					if(chService!=null)
						chService.OnComponentChanging(parent,System.ComponentModel.TypeDescriptor.GetProperties(parent)["SubItems"]);
					parent.SubItems.Remove(draggedItem);
					if(chService!=null)
						chService.OnComponentChanged(parent,System.ComponentModel.TypeDescriptor.GetProperties(parent)["SubItems"],null,null);

					// The old container is laid out again at once, so it no longer shows the
					// removed item.
					Control c = parent.ContainerControl as Control;
					if(c is Bar)
						((Bar)c).RecalcLayout();
					else if(c is MenuPanel)
						((MenuPanel)c).RecalcSize();
				}

				designTimeProvider.InsertItemAt(draggedItem,columnIndex,dropBefore);
				designTimeProvider=null;
			}

			// Reset Drag&Drop states
			designProvider=null;
			draggedItem=null;
			isDragging=false;
			Capture=false;
		}

		private void HandleDesignMouseDown(MouseEventArgs e)
		{
			IOwner owner=Owner as IOwner;
			BaseItem item=itemContainer.ItemAtLocation(e.X,e.Y);
			// System items cannot be selected or dragged at design time.
			if(item!=null && item.SystemItem)
				item=null;
			
			if(item==null)
				return;

			if(owner!=null)
			{
				owner.SetFocusItem(item);
				ISite site=GetDesignSite();
				if(site!=null)
				{
					ISelectionService selService=(ISelectionService)site.GetService(typeof(ISelectionService));
					if(selService!=null)
					{
						ArrayList arr=new ArrayList(1);
						arr.Add(item);
						// Replaces the designer selection with this one item, as a click would.
						selService.SetSelectedComponents(arr,SelectionTypes.Click);
					}
					if(e.Button==MouseButtons.Right)
					{
						IMenuCommandService menuManager=(IMenuCommandService)site.GetService(typeof(IMenuCommandService));
						if(menuManager!=null)
							menuManager.ShowContextMenu(MenuCommands.SelectionMenu,Control.MousePosition.X,Control.MousePosition.Y);
					}
				}
				owner=null;
			}

			// The item still gets the mouse down after selection, so its own design-time handling
			// runs.
			if(item!=null)
				item.InternalMouseDown(e);
		}
		#endregion

		private partial class BarLayoutInfo
		{
			private EventHandler cachedHandlerOne;
			private EventHandler cachedHandlerTwo;
			private EventHandler cachedHandlerThree;
			private EventHandler cachedHandlerFour;
			private EventHandler cachedHandlerFive;
			private EventHandler cachedHandlerSix;
			private EventHandler cachedHandlerSeven;
			private EventHandler cachedHandlerEight;
			/// <summary>
			/// Rectangle and Size are value types, so reading these fields gives copies; their
			/// members can be changed in place only through the field itself.
			/// </summary>
			public Rectangle DockedBounds;
			public Rectangle FloatBounds;
			public Rectangle HoverBounds;
			public Rectangle arrowBounds;
			public Size GrabSize;
			private bool isOpen;
			private bool isWrapped;
			private bool isCollapsed;
			private bool isExpanded;
			private bool isSelected;
			private bool isDefault;
			private bool isPinned;
			private bool isLocked;
		}
	}
}
