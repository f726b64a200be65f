/*
 * Sets up the Bar control and tears it down. The event accessors store subscribers in private
 * delegate fields. The constructor gives every state field its default, loads the shared colour
 * tables once, configures the internal item container and the paint styles, and subscribes to
 * system preference changes and to state events of the buttons layout object. Dispose undoes these
 * steps by detaching from the floating host and parent, unsubscribing from system events and
 * disposing owned helpers. Focus entry and exit toggle IsActive, repaint the caption and notify
 * the auto-hide panel. CreateParams switches a popup bar to popup window styles before its handle
 * exists.
 */
namespace QuasaVex
{
using Drawing;
using Registration;
using StringLookup;
using HostSupport;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Design;

/// <summary>
/// Represents the base class for bars used in DotNetBar framework for Windows native
/// (WinForms) applications.
/// </summary>
/// <remarks>
/// <para>Bar can be a toolbar, menu, or a docked set of buttons. Certain properties and
/// behaviours are relevant only to Main Menus, others are relevant only to toolbars.
/// Refer to each individual property for detailed information.</para>
/// </remarks>
	public partial class Bar:Control,IOwnerMenuSupport,
			IBarLayoutSupport,IOwner,IDockInfo,IBarImageSize,
			ISupportInitialize,IAccessibilitySupport,IOwnerLocalize,
			IRenderingSupport,QuasaVex.Design.IBarDesignerServices,ICustomSerialization
	{
		#region Event Handlers

		/// <summary>
		/// Subscribers are combined into dockTabClosingHandler, so code raising this event must
		/// invoke that field.
		/// </summary>
		[System.ComponentModel.Description("Occurs on dockable bars when end-user attempts to close the individual DockContainerItem objects using system buttons on dock tab.")]
		public event DockTabClosingEventHandler DockTabClosing
		{
			add { dockTabClosingHandler+=value; }
			remove { dockTabClosingHandler-=value; }
		}

		/// <summary>
		/// SerializeItem stores into serializeItemReadHandler, while DeserializeItem below stores
		/// into serializeItemWriteHandler; raising code must use these exact fields.
		/// </summary>
		public event SerializeItemEventHandler SerializeItem
		{
			add { serializeItemReadHandler+=value; }
			remove { serializeItemReadHandler-=value; }
		}

		public event SerializeItemEventHandler DeserializeItem
		{
			add { serializeItemWriteHandler+=value; }
			remove { serializeItemWriteHandler-=value; }
		}

		/// <summary>
		/// TabStripStyleChanged keeps its subscribers in layoutChangedHandler.
		/// </summary>
		public event EventHandler TabStripStyleChanged
		{
			add { layoutChangedHandler+=value; }
			remove { layoutChangedHandler-=value; }
		}

		public event RenderBarEventHandler  PreRender
		{
			add { PreRenderHandler+=value; }
			remove { PreRenderHandler-=value; }
		}

		public event RenderBarEventHandler  PostRender
		{
			add { PostRenderHandler+=value; }
			remove { PostRenderHandler-=value; }
		}

		public event DotNetBarManager.LocalizeStringEventHandler LocalizeString
		{
			add { localizeStringHandler+=value; }
			remove { localizeStringHandler-=value; }
		}

		#endregion

		#region Constructor & Destructor

		/// <summary>
		/// Default Bar class constructor.
		/// </summary>
		public Bar()
		{
			// The -1 values given here and later to lastRowIndex, dragOffset, dockIndex and
			// columnIndex differ from the zero defaults given to the other indexes.
			lastRowIndex=-1;
			horizontalDockSize=Size.Empty;
			floatingSize=Size.Empty;
			isVisibleOnScreen=true;
			allowDrag=true;
			isAutoSized=true;
			isDesignMode=true;
			allowDocking=true;
			allowFloating=true;
			allowAutoHide=true;
			allowResize=false;
			showCloseButton=false;
			showGripper=false;
			acceptDropItems=true;
			borderType=eBorderType.None;

			borderColor=SystemColors.ControlDark;
			customBar=false;
			// The layout object starts with empty rectangles and all flags false; its change
			// events are wired at the end of the constructor.
			buttons=new Bar.BarLayoutInfo(Rectangle.Empty, Rectangle.Empty, false, false, false, false);
			popupAnimation=ePopupAnimation.ManagerControlled;
			helperWindow=null;
			imageSize=eBarImageSize.Default;
			captionBackColor=Color.Empty;
			captionTextColor=Color.Empty;
			customizeMenu=null;
			tabStrip=null;
			autoHideActive=false;
			canAutoHide=true;
			IsActive=false;
			isFocused=false;
			isActivated=false;
			isMinimized=false;
			colorScheme=null;
			isHandleCreated=false;
			isPaintSuspended=false;
			renderState=default(Bar.BarInsets);
			behavior=null;
			styleInfo=null;
			dockState=null;
			dragState=null;
			measureInfo=null;
			textLayout=null;
			borderInset=0;
			lastIndex=0;
			parentBar=null;
			tabStripAlignment=eTabStripAlignment.Bottom;
			hideFloatingInactive=true;
			mouseDownLocation=Point.Empty;
			isResizing=false;
			isMerged=false;
			isTopLevel=false;
			isClosing=false;
			selectedItem=null;
			autoHideAnimationMs=100;
			backgroundImagePosition=eBackgroundImagePosition.Stretch;
			backgroundImageAlpha=0xff;
			isOpaque=true;
			animationSkipped=true;
			m_ToolTipWnd=null;
			dragOffset=-1;
			isAnimating=false;
			isMaximized=true;
			hideWhenEmpty=false;
			formHooked=false;
			isRepaintPending=false;
			dockIndex=-1;
			alwaysDisplayAccelerators=false;
			isLinkedToParent=true;
			expandedItem2=null;
			hasDockedPanel=false;
			isGlassEnabled=true;
			isRoundedCorners=false;
			designer=null;
			hideFloatingWhileLoading=false;
			isSuspendedLayout=false;
			// itemTable, shortcutTable and childBars start as empty collections rather than null.
			itemTable=new Hashtable();
			cornerRadius=3;
			fadeEffect=false;
			antiAlias=false;
			barKind=eBarType.Toolbar;
			hasMenuLayout=true;
			autoHideTextVisible=false;

			isBorderVisible=false;
			isDragEnabled=false;
			primaryRenderer=null;
			secondaryRenderer=null;
			renderMode=eRenderMode.Global;
			isCustomRendered=false;
			isTextVisible=false;
			previousBounds=Rectangle.Empty;
			ownerForm=null;
			isChildBar=true;
			isCustomizing=false;
			isAutoArrange=false;
			autoHideRequested=false;
			hotItem=null;
			isUpdating=false;
			isDisposed=true;
			expandedItem=null;
			focusItem=null;
			shortcutTable=new Hashtable();
			imagesMedium=null;
			disabledImages=null;
			childBars=new ArrayList();
			isLoadingDefinition=false;
			accessibilityInfo=null;
			isWrapped=false;
			altKeyConsumed=false;
			isFullRow=false;
			altMenuEnabled=false;
			isDragging=false;
			columnIndex=-1;
			dropBefore=false;
			designTimeProvider=null;
			draggedItem=null;
			designProvider=null;
			// Only the first Bar built while ColorsLoaded is false initializes display and theme
			// settings and loads the colours; later bars skip this block.
			if(!ColorFunctions.ColorsLoaded)
			{
                NativeMethods.NativeMethods.InitializeDisplaySettings();
                NativeMethods.NativeMethods.InitializeThemeSettings();
                ColorFunctions.LoadColors(); 
			}

			colorScheme=new ColorScheme();
			rootItem=null;
			containerControl=null;

			bounds=Rectangle.Empty;
			clientBounds=Rectangle.Empty;
			sideImage=default(SideBarImage);
			// The item container is owned by this control: not global, wrapping, unstretched,
			// displayed and marked as a system container. Dispose disposes it and sets it to null.
			itemContainer=new GenericItemContainer();
			itemContainer.GlobalItem=false;
			itemContainer.ContainerControl=this;
			itemContainer.WrapItems=true;
			itemContainer.Stretch=false;
			itemContainer.Displayed=true;
			itemContainer.SystemContainer = true;
			gripWidth=164;
			barState=eBarState.Docked;
			anchorIndex=0;
			dockIndex2=0;
			grabHandleStyle=eGrabHandleStyle.None;
			BarBounds=Rectangle.Empty;
			owner=null;
			dragGripOffset=Point.Empty;
			minimumSize=new Size(0, 0);
			isLayoutSuspended=false;
			dockedRect=Rectangle.Empty;
			dockSequence=0;
			autoHideRect=Rectangle.Empty;
			hasCaption=false;
			allowRearrange=true;
			isAnchored=false;
			isAutoHidden=false;
			// Bar(string) replaces this empty caption after this constructor finishes.
			Text="";
			floatingHost=null;
			isChangingDock=false;
			// Painting is done entirely by the control inside WM_PAINT with no background erase,
			// repaints on resize, and uses the buffering style chosen by BackgroundFiller.
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Opaque, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(BackgroundFiller.GetDoubleBufferStyle(), true);

			// Transparent Background Support
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			TabStop=false;
			// The bar gets its own copy of the system menu font instead of sharing the
			// SystemInformation instance.
			base.Font=SystemInformation.MenuFont.Clone() as
				System.Drawing.Font;
			isVisibleOnScreen=true;
			allowDrag=true;
			isAutoSized=true;
			isDesignMode=true;
			isHidden=true;

			// SystemEvents is static, so this subscription keeps the bar reachable until Dispose
			// removes the handler.
			Microsoft.Win32.SystemEvents.UserPreferenceChanged+=
				new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);

			IsAccessible=true;
			// The default, collapsed and expanded changes share one handler; the selected, wrapped
			// and open changes each have their own.
			buttons.IsDefaultChanged+=new EventHandler(OnSystemButtonStateChanged);
			buttons.IsCollapsedChanged+=new EventHandler(OnSystemButtonStateChanged);
			buttons.IsExpandedChanged+=new EventHandler(OnSystemButtonStateChanged);
			buttons.IsSelectedChanged+=new EventHandler(OnSystemButtonSelectedChanged);
			buttons.IsWrappedChanged+=new EventHandler(OnSystemButtonWrappedChanged);
			buttons.IsOpenChanged+=new EventHandler(OnSystemButtonOpenChanged);

		}

		/// <summary>
		/// Runs only while neither isFocused nor isActivated is set. Setting isFocused before
		/// posting means later preference notifications post nothing until that flag is cleared.
		/// Reading Handle creates the window handle if it does not exist yet.
		/// </summary>
		private void OnUserPreferenceChanged(object sender,Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			if (!(isFocused || isActivated))
			{
				isFocused=true;
				NativeMethods.NativeMethods.PostWindowMessage(
					(int)Handle, 1126, 0, 0);
			}
		}

		/// <summary>
		/// WinForms calls this lazily the first time AccessibilityObject is requested; it also sets
		/// isMerged to true.
		/// </summary>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			isMerged=true;
			AccessibleObject bo=new BarAccessibleObject(this);
			return bo;
		}

		/// <summary>
		/// When Text is empty, the name falls back to a string table entry. The role is MenuBar for
		/// menu bars, StatusBar for a bar with a resize-handle grip, and ToolBar otherwise.
		/// </summary>
		private void UpdateAccessibleNames()
		{
			if (Text!="")
			{
				AccessibleName=Text;
			}
			else
			{
				AccessibleName=StringTable.j0hS9gXoq(8088);
			}

			AccessibleDescription=AccessibleName+StringTable.j0hS9gXoq(8118)+
				Name+StringTable.j0hS9gXoq(8126);

			if (MenuBar)
			{
				AccessibleRole=System.Windows.Forms.AccessibleRole.MenuBar;
			}
			else if (GrabHandleStyle==eGrabHandleStyle.ResizeHandle)
			{
				AccessibleRole=System.Windows.Forms.AccessibleRole.StatusBar;
			}
			else
				AccessibleRole=System.Windows.Forms.AccessibleRole.ToolBar;
		}

		/// <summary>
		/// Create an instance of the Bar.
		/// </summary>
		/// <param name="BarCaption">Initial caption text for the Bar.</param>
		public Bar(string BarCaption):this()
		{
			// this() runs first, so all defaults are in place before the caption is applied.
			Text=BarCaption;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets/Sets the object that owns the Bar.
		/// </summary>
		/// <remarks>
		/// <para>Bars can be independent of DotNetBarManager, in such case they will be
		/// functional and will have all the features of Bars without
		/// DotNetBarManager but they cannot affect other bars or even monitor if
		/// other bars are open. For the same reason floating menu support does not
		/// work without DotNetBarManager since it implements the floating of the
		/// menus.</para>
		/// </remarks>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(null), FenriNexBrowsable(false)]
		public object Owner
		{
			// Resolution order: a customize root item answers with its own owner. Otherwise the
			// owner field is returned only for a bar that is parentless, floating, in a dock site,
			// auto-hidden or auto-arranged, and that has a parent or a non-null owner. Example: a
			// bar placed directly on a Form returns itself even when owner is set.
			get
			{
				if (rootItem is CustomizeItem)
				{
					return rootItem.GetOwner();
				}

				if ((Parent==null || Parent is FloatingBarForm ||
					Parent is DockSite ||
					AutoHide || isAutoArrange) && (Parent!=null || owner!=null))
				{
					return owner;
				}
				else
				{
					return this;
				}
			}
			// The tab strip is refreshed only at design time, when the bar is sited and a tab
			// strip already exists.
			set
			{
				owner=value;
				if (DesignMode && Site!=null && tabStrip!=null)
				{
					RefreshTabStrip(false);
				}
			}
		}
		#endregion

		#region Destructor

		/// <summary>
		/// Destructor method for the bar.
		/// </summary>
		/// <param name="disposing">Determines whether called by dispose or garbage collector.</param>
		protected override void Dispose(bool disposing)
		{
			// isDragEnabled stays true for the whole teardown and is reset after base.Dispose.
			isDragEnabled=true;
			if (isClosing)
			{
				DotNetBarManager.DetachOwnerAtRuntime(this, null);
				isClosing=false;
			}

			// Only on an explicit Dispose. The bar is removed from the host's controls before the
			// host is released and disposed, and exceptions are swallowed so the remaining cleanup
			// still runs.
			if (floatingHost!=null && disposing)
			{
				try
				{
					if (floatingHost.Controls.Contains(this))
					{
						floatingHost.Controls.Remove(this);
					}
					floatingHost.ReleaseBar();
					floatingHost.Dispose();
					floatingHost=null;
				}
				catch(Exception)
				{
				}
			}

			// For a synchronized manager owner, child controls are removed from this bar before
			// base.Dispose runs.
			if (owner is DotNetBarManager && ((DotNetBarManager)owner).isSynchronized==true)
			{
				Controls.Clear();
			}

			if (Parent!=null)
			{
				try
				{
					Parent.Controls.Remove(this);
				}
				catch(Exception)
				{
				}
			}

			// Removes the delegate added in the constructor, which has the same method and target.
			Microsoft.Win32.SystemEvents.UserPreferenceChanged-=new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);

			// Owned helpers are disposed and nulled; the helper window is hidden before it is
			// disposed.
			if (tabStrip!=null)
			{
				tabStrip.Dispose();
				tabStrip=null;
			}
			if (helperWindow!=null)
			{
				helperWindow.Hide();
				helperWindow.Dispose();
				helperWindow=null;
			}

			if (isLoadingDefinition)
			{
				OwnerHookManager.UnregisterHookOwner(this);
				isLoadingDefinition=false;
			}

			// These steps run whether disposing is true or false. Sub-items are reinitialized
			// before the owner, root item and container references are cleared.
			InitializeSubItems();
			owner=null;
			rootItem=null;
			containerControl=null;
			if(itemContainer!=null)
				itemContainer.Dispose();

            itemContainer=null;
            base.Dispose(disposing);
			isDragEnabled=false;
		}
		#endregion

		#region Create Parms
		/// <summary>
		/// Overriden. See .NET Control documentation on CreateParms.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				// Styles are adjusted only before the handle has been created. The popup branch
				// replaces the base style bits instead of adding to them, and is skipped for a
				// root item sited in design mode.
				CreateParams cp=base.CreateParams;
                if (!isHandleCreated)
                {
                    if (barState==eBarState.Popup &&
                        !(rootItem!=null && rootItem.Site!=null && rootItem.Site.DesignMode))
                    {
                        // WS_POPUP | WS_CLIPSIBLINGS | WS_CLIPCHILDREN
                        cp.Style=unchecked((int)0x86000000);
                        // WS_EX_TOOLWINDOW | WS_EX_TOPMOST
                        cp.ExStyle=0x88;
                    }
                    cp.Caption="";
                }
				return cp;
			}
		}
		#endregion

		#region Active Changed Handling

		/// <summary>
		/// Refresh repaints immediately so the caption reflects the new active state.
		/// </summary>
		internal void SetFocusedState(bool active)
		{
			IsActive=active;
			Refresh();
		}

		/// <summary>
		/// Acts only on the transition from active to inactive. The caption is invalidated only for
		/// a caption grip while docked or auto-hidden, and the auto-hide panel for
		/// dockSiteInfo2.DockSide is told that focus was lost.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);

			if (IsActive)
			{
				IsActive=false;
				if (grabHandleStyle==eGrabHandleStyle.Caption &&
					(barState==eBarState.Docked ||
					barState==eBarState.AutoHide))
				{
					Invalidate();
				}

				if (barState==eBarState.AutoHide)
				{
					GetAutoHidePanelForSide(dockSiteInfo2.DockSide).OnBarLostFocus();
				}
			}
		}

		/// <summary>
		/// Mirrors OnLeave, but the auto-hide panel is notified only when the mouse, converted to
		/// client coordinates, lies inside the bar.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);

			if (!IsActive)
			{
				IsActive=true;
				if (grabHandleStyle==eGrabHandleStyle.Caption &&
					(barState==eBarState.Docked ||
					barState==eBarState.AutoHide))
				{
					Invalidate();
				}

				if (barState==eBarState.AutoHide)
				{
					Point p=PointToClient(Control.MousePosition);
					if (ClientRectangle.Contains(p))
					{
						GetAutoHidePanelForSide(dockSiteInfo2.DockSide).OnBarGotFocus();
					}
				}
			}
		}

		/// <summary>
		/// Arrow keys, Enter, Tab and Escape are claimed as input keys so the control receives them
		/// in key events; everything else defers to base. Example: Keys.Tab returns true, but
		/// Keys.Shift|Keys.Tab matches no case and goes to base.
		/// </summary>
		protected override bool IsInputKey(Keys k)
		{
			bool ret;

			switch (k)
			{
			case Keys.Up:
			case Keys.Down:
			case Keys.Left:
			case Keys.Right:
			case Keys.Enter:
			case Keys.Tab:
			case Keys.Escape:
				ret=false;
				break;
			default:
				ret=true;
				break;
			}

			if (ret)
				return base.IsInputKey(k);
			else
				return true;
		}

        /// <summary>
        /// Reads isMaximized. The setter acts only when the value changes and the bar is Visible,
        /// and then synchronously sends CloseButtonInset with 1 or 0; otherwise the field is left
        /// unchanged.
        /// </summary>
        internal bool CanDrag
        {
            get
            {
                bool b = isMaximized;
                return b;
            }
            set
            {
                if (isMaximized!=value && Visible)
                {
                    isMaximized=value;

                    if(isMaximized)
                        NativeMethods.NativeMethods.SendMessage(Handle, CloseButtonInset, 1, 0);
                    else
                        NativeMethods.NativeMethods.SendMessage(Handle, CloseButtonInset, 0, 0);
                }
            }
        }


		/// <summary>
		/// Pushes the new binding context to the contained items; this is skipped once Dispose has
		/// nulled itemContainer.
		/// </summary>
		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);
			if(itemContainer!=null)
				itemContainer.RefreshItemsBindingContext();
		}

		#endregion
	}
}
