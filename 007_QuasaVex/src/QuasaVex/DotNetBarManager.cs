/*
 * Declares a toolbar manager component that holds its state in private fields and publishes its
 * events through explicit add and remove accessors. Each public event has its own private delegate
 * field, and the accessors only combine or remove subscribers on that field, so any code that
 * raises an event must read the field directly. The other fields hold dock sites, auto-hide
 * panels, image lists, lookup tables, popup tracking and a large set of mode flags, each set to
 * its starting value at declaration. The class attributes make it a toolbox item with its own
 * designer and icon, with ItemClick as the default event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;
using System.Drawing;
using QuasaVex.Design;

namespace QuasaVex
{
	#region DotNetBarManager
	/// <summary>
	/// Defines QuasaVex DotNetBar toolbar manager.
	/// </summary>
	[ToolboxItem(true),ComVisible(false),Designer(typeof(DotNetBarManagerDesigner)),ToolboxBitmap(typeof(DotNetBarManager),"DotNetBarManager.ico"),DefaultEvent("ItemClick")]
    public partial class DotNetBarManager : System.ComponentModel.Component, IOwnerMenuSupport, IOwner, IExtenderProvider, IOwnerItemEvents, IOwnerBarSupport, IOwnerLocalize, ICustomSerialization, IOwnerAutoHideSupport, HostSupport.IBarLayoutSupport
    {
		// Event handlers
		private CustomizeContextMenuEventHandler customizeContextMenuHandler;
		/// <summary>
		/// Backing field for the ItemClick event. It stays null until the first subscriber is added
		/// and then holds a multicast invocation list, so raising it needs a null check.
		/// </summary>
		private EventHandler itemClickHandler;
		private EventHandler popupContainerLoadHandler;
		private EventHandler popupContainerUnloadHandler;
		private PopupOpenEventHandler popupOpenHandler;
		private EventHandler popupCloseHandler;
		private EventHandler popupShowingHandler;
		private EventHandler expandedChangeHandler;
		private EventHandler barDockHandler;
		private EventHandler barUndockHandler;
		private EventHandler beforeDockTabDisplayHandler;
		private EventHandler autoHideChangedHandler;
		private MouseEventHandler mouseDownHandler;
		private MouseEventHandler mouseUpHandler;
		private EventHandler mouseEnterHandler;
		private EventHandler mouseLeaveHandler;
		private MouseEventHandler mouseMoveHandler;
		private EventHandler mouseHoverHandler;
		private EventHandler itemChangedHandler;
		private EventHandler customizeResetHandler;
		private EventHandler customizeOpenHandler;
		private EventHandler definitionLoadedHandler;
		private EventHandler resetDefinitionHandler;
		private ItemRemovedEventHandler itemRemovedHandler;
		private EventHandler itemAddedHandler;
		private EventHandler containerLoadControlHandler;
		private EventHandler itemTextChangedHandler;
		private EventHandler enterCustomizeHandler;
		private EventHandler customizeCloseHandler;
		/// <summary>
		/// The serialize and deserialize events share one delegate type, so two separate fields
		/// keep their subscriber lists apart.
		/// </summary>
		private ControlContainerItem.ControlContainerSerializationEventHandler containerControlSerializeHandler;
		private ControlContainerItem.ControlContainerSerializationEventHandler containerControlDeserializeHandler;
		private DockTabChangeEventHandler dockTabChangeHandler;
		private BarClosingEventHandler barClosingHandler;
		private AutoHideDisplayEventHandler autoHideDisplayHandler;
		private EventHandler customizeStartItemDragHandler;
		private EventHandler barTearOffHandler;
		private LocalizeStringEventHandler localizeStringHandler;
		private OptionGroupChangingEventHandler optionGroupChangingHandler;
		private EventHandler customizeDialogHandler;
		private EndUserCustomizeEventHandler endUserCustomizeHandler;
		private DockTabClosingEventHandler dockTabClosingHandler;
		/// <summary>
		/// Same pattern as the container fields above: one delegate type with separate fields, so
		/// item serialization and deserialization handlers never mix.
		/// </summary>
		private SerializeItemEventHandler serializeItemHandler;
		private SerializeItemEventHandler deserializeItemHandler;
		private EventHandler saveHandler;
		private EventHandler loadHandler;
		private EventHandler closeHandler;

		/// <summary>
		/// Static, so one table is shared by every manager instance in the process rather than one
		/// per component. It starts null and must be created before any lookup.
		/// </summary>
		private static System.Collections.Hashtable sharedRegistry = null;

        /// <summary>
        /// Contains information about license. 
        /// </summary>
        private System.ComponentModel.License licenseHandle;

		/// <summary>
		/// The nine dock-site references all start null, and none of the shown code creates them,
		/// so any use must allow for null until they are assigned.
		/// </summary>
		private DockSite topDockSite=null; // Docking
		private DockSite bottomDockSite=null; // Docking
		private DockSite leftDockSite=null; // Docking
		private DockSite rightDockSite=null; // Docking
		private DockSite fillDockSite=null; // Docking
		private DockSite documentDockSite=null; // Docking
		private DockSite contentDockSite=null; // Docking
		private DockSite floatLeftDockSite=null; // Docking
		private DockSite floatRightDockSite=null; // Docking

		/// <summary>
		/// Unlike the shortcut and key-tip tables further down, these collections start null and
		/// must be created before items or bars are added to them.
		/// </summary>
		private Bars bars=null;
		private System.Collections.ArrayList pendingBars=null;
        private Items itemDictionary = null;
		private System.Collections.Hashtable itemLookup=null;

		private bool customizeEnabled=false;
		private frmCustomize customizeForm=null; // Dialog

		private System.Collections.ArrayList disabledControls=null;
		private BaseItem focusItem=null;

		private BaseItem expandedItem=null;

		private System.Collections.ArrayList openPopups=null;

		private BarLayout.LayoutContext layoutContext=null;

		private System.Windows.Forms.Form ownerForm=null;
		/// <summary>
		/// Starts true, so the component counts as being in design mode until this flag is changed.
		/// </summary>
		private bool isDesignMode=true;
		private bool pendingMenuKey=false;
		private bool activateOnKeyUp=false;

		private System.Windows.Forms.ImageList smallImages=null;
		private System.Windows.Forms.ImageList largeImages=null;
		private System.Windows.Forms.ImageList disabledImages=null;

		private DotNetBarStreamer layoutStreamer;

		private System.Windows.Forms.Form hostForm=null;
		private bool isLoaded=false;

		private bool hookEnabled=false;
		private bool personalizedAllVisibleFlag=false;

		private System.Windows.Forms.Timer animationTimer = null;
		private BaseItem popupSourceItem=null; // Container

		private bool isPopupOpen = false;

		private PopupItem activePopup=null; // Popup
		private ContextMenusCollection contextMenus=null; // context menus
		/// <summary>
		/// Menu shadow style and popup animation both default to the System value of their enums.
		/// </summary>
		private eMenuDropShadow menuShadowStyle=eMenuDropShadow.System;

		private bool isMenuShadowed=false;
		private bool designTimeMode=false;

		private Monitoring.BarAccessibilityInfo contextMenuHook=null;
		private bool isDragging=false;

		private bool isResizing=false;
		private bool keepPopupOpen=false;
		private bool isMouseCaptured=false;
		private bool allowDocking=false;
		private ePopupAnimation popupAnimation=ePopupAnimation.System;
		/// <summary>
		/// Created at declaration, unlike most other collections here, so shortcut and key-tip
		/// lookups can run without a null check from construction onward.
		/// </summary>
		private Hashtable shortcutTable=new Hashtable();
		private Hashtable keyTipTable=new Hashtable();
		private bool isAutoHideEnabled=false;
		private bool isLayoutSuspended=false;
		private bool showCustomizeButton=false;
		private bool isSerializing=false;
		private bool contextMenuEnabled=false;
		private bool hasMdiChildren = false;
		private bool allowAutoHide=false;
		private ShortcutsCollection disabledShortcuts = null;
		private AutoHidePanel leftAutoHidePanel=null;
		private AutoHidePanel rightAutoHidePanel2=null;
		private AutoHidePanel rightAutoHidePanel=null;
		private AutoHidePanel bottomAutoHidePanel=null;
		private bool isHidingAll=false;
		private string persistedLayout="";
		private bool isSaveRequested=false;
		private bool f10Enabled=false;
		private bool isFirstRun=false;
		private eDotNetBarStyle barStyle=eDotNetBarStyle.Office2000;
		private bool isStyleLocked=false;
		private QuasaVex.Bar activeBar = null;
		private System.Windows.Forms.Control focusedControl = null;
		private bool useLargeIcons=false;
		/// <summary>
		/// This is the only field here that is not private, so other types in the same assembly can
		/// read or set it directly.
		/// </summary>
		internal bool isSynchronized=false;

		private bool isMenuOpen=false;
		private bool ignoreMouse=false;
		private bool isTracking=false;
		private bool isHoverEnabled=false;

		/// <summary>
		/// Each manager builds its own ColorScheme at construction, with StyleManagerControlled
		/// passed to it, independent of the barStyle default of Office2000 above.
		/// </summary>
		private ColorScheme colorScheme=new QuasaVex.ColorScheme(QuasaVex.eDotNetBarStyle.StyleManagerControlled);
		private bool useRoundedCorners=false;
		private bool isThemed=true;
		private bool isTransparent=false;
		private bool showShadows=false;
		private System.Drawing.Size iconSize=new System.Drawing.Size(6,6);

		private ContextMenuBar contextMenuBar=null;
		private string cachedText = "";
		private bool isRightToLeft = false;

		/// <summary>
		/// The five button styles for normal, hot, pressed, disabled and checked states all start
		/// null.
		/// </summary>
		private ButtonStyles.ButtonStyle normalStyle=null;
		private ButtonStyles.ButtonStyle hotStyle=null;
		private ButtonStyles.ButtonStyle pressedStyle=null;
		private ButtonStyles.ButtonStyle disabledStyle=null;
		private ButtonStyles.ButtonStyle checkedStyle = null;

		private bool isOverflowing = false;
		private bool isLocked = false;
		/// <summary>
		/// Starts true, unlike the neighbouring lock, overflow and customizing flags, which all
		/// start false.
		/// </summary>
		private bool isFloating = true;
		private bool clearItemsOnClose = false;
		private bool customizing = false;

		// Events

		/// <summary>
		/// Occurs just before customize popup menu is shown.
		/// </summary>
		[Description("Occurs just before customize popup menu is shown."),Category("Item")]
		public event CustomizeContextMenuEventHandler CustomizeContextMenu
		{
			// Using += on the field creates a new combined delegate, so adding the same handler
			// twice puts it in the list twice and it runs twice per raise.
			add { customizeContextMenuHandler += value; }
			// Using -= removes the last matching entry. Removing a handler that was never added
			// leaves the field unchanged, and removing the only one sets the field back to null.
			remove { customizeContextMenuHandler -= value; }
		}

		// Item

		/// <summary>
		/// Occurs when Item is clicked.
		/// </summary>
		[Description("Occurs when Item is clicked."),Category("Item")]
		public event EventHandler ItemClick
		{
			// ItemClick is named as the class DefaultEvent, so this is the event the designer
			// wires to by default.
			add { itemClickHandler += value; }
			remove { itemClickHandler -= value; }
		}

		/// <summary>
		/// Occurs when popup of type container is loading.
		/// </summary>
		[Description("Occurs when popup of type container is loading."),Category("Item")]
		public event EventHandler PopupContainerLoad
		{
			// The load and unload events for container popups use two separate fields, so code can
			// subscribe to one without the other.
			add { popupContainerLoadHandler += value; }
			remove { popupContainerLoadHandler -= value; }
		}

		/// <summary>
		/// Occurs when popup of type container is unloading.
		/// </summary>
		[Description("Occurs when popup of type container is unloading."),Category("Item")]
		public event EventHandler PopupContainerUnload
		{
			add { popupContainerUnloadHandler += value; }
			remove { popupContainerUnloadHandler -= value; }
		}

		/// <summary>
		/// Occurs when popup item is about to open.
		/// </summary>
		[Description("Occurs when popup item is about to open."),Category("Item")]
		public event PopupOpenEventHandler PopupOpen
		{
			// Unlike PopupClose and PopupShowing, this event uses its own PopupOpenEventHandler
			// delegate type instead of plain EventHandler.
			add { popupOpenHandler += value; }
			remove { popupOpenHandler -= value; }
		}

		/// <summary>
		/// Occurs when popup item is closing.
		/// </summary>
		[Description("Occurs when popup item is closing."),Category("Item")]
		public event EventHandler PopupClose
		{
			add { popupCloseHandler += value; }
			remove { popupCloseHandler -= value; }
		}

		/// <summary>
		/// Occurs just before popup window is shown.
		/// </summary>
		[Description("Occurs just before popup window is shown."),Category("Item")]
		public event EventHandler PopupShowing
		{
			// PopupShowing has its own field, separate from PopupOpen, so the two can be
			// subscribed independently.
			add { popupShowingHandler += value; }
			remove { popupShowingHandler -= value; }
		}

		/// <summary>
		/// Occurs when item Expanded property has changed.
		/// </summary>
		[Description("Occurs when Item Expanded property has changed."),Category("Item")]
		public event EventHandler ExpandedChange
		{
			// Stored apart from the popup open and close fields, so expanded-state subscribers are
			// not called by popup events.
			add { expandedChangeHandler += value; }
			remove { expandedChangeHandler -= value; }
		}

		// Bar
		/// <summary>
		/// Occurs when bar is docked.
		/// </summary>
		[Description("Occurs when Bar is docked."), Category("Bar")]
		public event EventHandler BarDock
		{
			// Docking and undocking each have their own field, so a handler added to BarDock is
			// not called on undock.
			add { barDockHandler += value; }
			remove { barDockHandler -= value; }
		}

		/// <summary>
		/// Occurs when Bar is undocked.
		/// </summary>
		[Description("Occurs when Bar is Undocked."), Category("Bar")]
		public event EventHandler BarUndock
		{
			add { barUndockHandler += value; }
			remove { barUndockHandler -= value; }
		}

		/// <summary>
		/// Occurs before DockTab is displayed.
		/// </summary>
		[Description("Occurs before dock tab is displayed."), Category("Bar")]
		public event EventHandler BeforeDockTabDisplay
		{
			// BeforeDockTabDisplay uses plain EventHandler and its own field, separate from
			// dockTabChangeHandler.
			add { beforeDockTabDisplayHandler += value; }
			remove { beforeDockTabDisplayHandler -= value; }
		}

		/// <summary>
		/// Occurs when Bar.AutoHide property has changed.
		/// </summary>
		[Description("Occurs when Bar auto-hide state has changed."), Category("Bar")]
		public event EventHandler AutoHideChanged
		{
			// AutoHideChanged has a dedicated field, separate from autoHideDisplayHandler, which
			// uses its own delegate type.
			add { autoHideChangedHandler += value; }
			remove { autoHideChangedHandler -= value; }
		}

		// Mouse events
		/// <summary>
		/// Occurs when mouse button is pressed.
		/// </summary>
		[Description("Occurs when mouse button is pressed."),Category("Item")]
		public event MouseEventHandler MouseDown
		{
			// MouseDown, MouseUp and MouseMove use MouseEventHandler, so their subscribers receive
			// MouseEventArgs. MouseEnter, MouseLeave and MouseHover use plain EventHandler.
			add { mouseDownHandler += value; }
			remove { mouseDownHandler -= value; }
		}

		/// <summary>
		/// Occurs when mouse button is released.
		/// </summary>
		[Description("Occurs when mouse button is released."),Category("Item")]
		public event MouseEventHandler MouseUp
		{
			// MouseUp has its own field, so handlers added here are separate from MouseDown
			// subscribers even though both use the same delegate type.
			add { mouseUpHandler += value; }
			remove { mouseUpHandler -= value; }
		}

		/// <summary>
		/// Occurs when mouse enters the item.
		/// </summary>
		[Description("Occurs when mouse enters the item."),Category("Item")]
		public event EventHandler MouseEnter
		{
			// Enter and leave use plain EventHandler, so their subscribers get no pointer position
			// through the arguments type.
			add { mouseEnterHandler += value; }
			remove { mouseEnterHandler -= value; }
		}

		/// <summary>
		/// Occurs when mouse leaves the item.
		/// </summary>
		[Description("Occurs when mouse leaves the item."),Category("Item")]
		public event EventHandler MouseLeave
		{
			// Kept in its own field apart from mouseEnterHandler, so enter and leave subscribers
			// are managed independently.
			add { mouseLeaveHandler += value; }
			remove { mouseLeaveHandler -= value; }
		}

		/// <summary>
		/// Occurs when mouse moves over the item.
		/// </summary>
		[Description("Occurs when mouse moves over the item."),Category("Item")]
		public event MouseEventHandler MouseMove
		{
			// MouseMove has the same delegate type as down and up but its own field, so removing a
			// handler here does not affect the other mouse events.
			add { mouseMoveHandler += value; }
			remove { mouseMoveHandler -= value; }
		}
    }
    #endregion
}
