/*
 * Declares a menu and toolbar control that derives from Control and implements interfaces for
 * layout, docking, localization, rendering, designer services and custom serialization. The
 * declarations here hold layout constants, per-instance state fields and public events, with no
 * methods. Each event has explicit add and remove accessors that combine handlers into a private
 * delegate field. Because the accessors are explicit, the event name cannot be invoked, so raising
 * code must call the backing field. The DefaultEvent attribute makes ItemClick the event a
 * designer wires by default.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace QuasaVex
{
	/// <summary>
	/// Provides MenuBar functionality.
	/// </summary>
    [System.ComponentModel.ToolboxItem(true),Designer(typeof(QuasaVex.Design.BarDesigner)),
     DefaultEvent("ItemClick"),ComVisible(false),ToolboxBitmap(typeof(Bar),"Bar.ico")]
	public partial class Bar:Control, IOwnerMenuSupport, HostSupport.IBarLayoutSupport, IOwner, IDockInfo, IBarImageSize, System.ComponentModel.ISupportInitialize,
                    IAccessibilitySupport, IOwnerLocalize, IRenderingSupport, QuasaVex.Design.IBarDesignerServices, ICustomSerialization
	{
        /// <summary>
        /// These are private consts, so the compiler substitutes each value wherever this class
        /// names it. Editing one changes every use at once.
        /// </summary>
        private const int DefaultMinWidth = 33;
        private const int GripSize = 3;
        private const int BorderWidth = 4;
        /// <summary>
        /// These six flags are long because 2147483648 is one past int.MaxValue (2147483647) and
        /// would not fit in an int. Each value is a single power of two: 8 is bit 3, 128 is bit 7,
        /// 33554432 is bit 25, 67108864 is bit 26, 268435456 is bit 28 and 2147483648 is bit 31.
        /// Any set of them can therefore be joined with | and tested with &amp; without one flag
        /// masking another.
        /// </summary>
        private const long HighBitFlag = 2147483648L;
        private const long ExpandFlag = 67108864L;
        private const long CollapseFlag = 33554432L;
        private const long VisibleFlag = 8L;
        private const long LockedFlag = 128L;
        private const long HoverFlag = 268435456L;
        private const int OpenCommandCode = 70;
        private const int CloseCommandCode = 71;
        /// <summary>
        /// The constants from StateNormal through GrabHandleWidth run from 1 to 15 with no gaps or
        /// repeats, and none is 0. A default-initialized int field therefore never equals any of
        /// them.
        /// </summary>
        private const int StateNormal = 1;
        private const int StateHot = 2;
        private const int StatePressed = 3;
        private const int StateDisabled = 4;
        private const int StateChecked = 5;
        private const int StateFocused = 6;
        private const int StateExpanded = 7;
        private const int StateSelected = 8;
        private const int StateHidden = 9;
        private const int GrabWidth = 10;
        private const int CloseButtonInset = 11;
        private const int ExpandButtonWidth = 12;
        private const int StateLoading = 13;
        private const int CaptionButtonWidth = 14;
        private const int GrabHandleWidth = 15;
        /// <summary>
        /// PaddingSmall shares the value 3 with GripSize, and PaddingMedium shares 7 with
        /// IconMargin. They are still separate names, so changing one leaves its twin as it was.
        /// </summary>
        private const int PaddingSmall = 3;
        private const int PaddingMedium = 7;
        private const int IconMargin = 7;
        private const int CaptionHeight = 17;
        private const int MinimumGripSize = 23;
        private const int ButtonSize = 20;
        private const int MinimumBarSize = 25;

        /// <summary>
        /// These are the backing delegates for the public events declared below. Each starts null
        /// and stays null until a handler is added, so code that raises one must test it for null
        /// or use ?.Invoke.
        /// </summary>
        private EventHandler itemClickHandler;
        private EventHandler barDockHandler;
        private EventHandler barUndockHandler;
        private EventHandler definitionLoadedHandler;
        /// <summary>
        /// Delegate types qualified by DotNetBarManager are nested in that class, so their
        /// signatures and argument types come from there rather than from EventHandler.
        /// </summary>
        private DotNetBarManager.DockTabChangeEventHandler dockTabChangeHandler;
        private EventHandler userVisibleChangedHandler;
        private EventHandler autoHideChangedHandler;
        private DotNetBarManager.BarClosingEventHandler closingHandler;
        private DotNetBarManager.AutoHideDisplayEventHandler autoHideDisplayHandler;
        private EventHandler popupClose;
        private EventHandler popupContainerLoad;
        private EventHandler popupContainerUnloadHandler;
        private DotNetBarManager.PopupOpenEventHandler popupOpen;
        private EventHandler popupShowing;
        private EventHandler beforeDockTabDisplayedHandler;
        private EventHandler captionButtonClickHandler;
        private DockTabClosingEventHandler dockTabClosingHandler;
        private SerializeItemEventHandler serializeItemReadHandler;
        private SerializeItemEventHandler serializeItemWriteHandler;
        private EventHandler layoutChangedHandler;
        private RenderBarEventHandler PreRenderHandler;
        private RenderBarEventHandler PostRenderHandler;
        private DotNetBarManager.LocalizeStringEventHandler localizeStringHandler;

        /// <summary>
        /// Several fields come in near-identical pairs: dockSiteInfo and dockSiteInfo2, dockIndex2
        /// and dockIndex, expandedItem2 and expandedItem, designTimeProvider and designProvider.
        /// They are separate fields, so setting one never updates its partner.
        /// </summary>
        private BaseItem rootItem;
        private Point dragStartPoint;
        private object containerControl;
        /// <summary>
        /// bounds, clientBounds, BarBounds, dockedRect, autoHideRect and previousBounds are
        /// Rectangle structs. Assigning one to another copies it, and later edits to the copy do
        /// not reach the source.
        /// </summary>
        private Rectangle bounds;
        private SideBarImage sideImage;
        private Rectangle clientBounds;
        private GenericItemContainer itemContainer;
        private int gripWidth;
        private eBarState barState;
        private eGrabHandleStyle grabHandleStyle;
        private Rectangle BarBounds;
        private int anchorIndex;
        private int dockIndex2;
        private object owner;
        private Point dragGripOffset;
        private Size minimumSize;
        private bool isLayoutSuspended;
        private int lastRowIndex;
        private Rectangle dockedRect;
        private Size horizontalDockSize;
        private Size floatingSize;
        private int dockSequence;
        private DockSiteInfo dockSiteInfo;
        private Rectangle autoHideRect;
        private DockSiteInfo dockSiteInfo2;
        private bool hasCaption;
        private bool allowRearrange;
        private bool isAutoHidden;
        private bool isAnchored;
        private FloatingBarForm floatingHost;
        private bool isChangingDock;
        private int zOrder;
        private bool isVisibleOnScreen;
        private bool allowDrag;
        private bool isAutoSized;
        private bool isDesignMode;
        private bool isHidden;
        private bool allowDocking;
        private bool allowFloating;
        private bool allowAutoHide;
        private bool allowResize;
        private bool showCloseButton;
        private bool showGripper;
        private bool acceptDropItems;
        private eBorderType borderType;
        private Color borderColor;
        private bool customBar;
        private BarLayoutInfo buttons;
        private ePopupAnimation popupAnimation;
        private BarAnimator animator;
        private eBarImageSize imageSize;
        private Color captionBackColor;
        private Color captionTextColor;
        private PopupItem customizeMenu;
        private TabStrip tabStrip;
        private bool autoHideActive;
        private bool canAutoHide;
        private bool IsActive;
        private bool isFocused;
        private bool isActivated;
        private bool isMinimized;
        private ColorScheme colorScheme;
        /// <summary>
        /// isHandleCreated, isMerged, itemTable and isDragEnabled are internal, so any type in the
        /// same assembly can read or write them directly. Renaming or retyping one means checking
        /// the whole assembly.
        /// </summary>
        internal bool isHandleCreated;
        private bool isPaintSuspended;
        private BarInsets renderState;
        private ControlRendering.ControlRenderer behavior;
        private ComboBoxRendering.ComboBoxRenderer styleInfo;
        private DockingState.BarDockState dockState;
        private ButtonRendering.ButtonRenderer dragState;
        private BarLayout.BarMeasureInfo measureInfo;
        private ScrollBarRendering2.ScrollBarRenderer textLayout;
        private int borderInset;
        private int lastIndex;
        private Bar parentBar;
        private eTabStripAlignment tabAlignment;
        private bool hideFloatingInactive;
        private Point mouseDownLocation;
        private bool isResizing;
        internal bool isMerged;
        private bool isTopLevel;
        private bool isClosing;
        private BaseItem selectedItem;
        private int autoHideAnimationMs;
        private eBackgroundImagePosition backgroundImagePosition;
        /// <summary>
        /// This is stored as a byte, so it holds only 0 to 255. Byte arithmetic yields an int, and
        /// casting a result such as 300 back to byte in an unchecked context gives 44.
        /// </summary>
        private byte backgroundImageAlpha;
        private bool isOpaque;
        private bool animationSkipped;
        /// <summary>
        /// This field is protected, so subclasses of Bar can read or replace this ToolTip directly.
        /// </summary>
        protected ToolTip m_ToolTipWnd;
        private int dragOffset;
        private bool isAnimating;
        private bool isMaximized;
        private bool hideWhenEmpty;
        private bool formHooked;
        private bool isRepaintPending;
        private int dockIndex;
        private bool alwaysDisplayAccelerators;
        private bool isLinkedToParent;
        private PopupItem expandedItem2;
        private bool hasDockedPanel;
        private bool isGlassEnabled;
        private bool isRoundedCorners;
        private QuasaVex.Design.BarBaseControlDesigner designer;
        private bool hideFloatingWhileLoading;
        private bool isSuspendedLayout;
        /// <summary>
        /// Hashtable is non-generic, so its keys and values are object and must be cast when read.
        /// The indexer returns null for a missing key rather than throwing.
        /// </summary>
        internal Hashtable itemTable;
        private int cornerRadius;
        private bool fadeEffect;
        private bool antiAlias;
        private eBarType barKind;
        private bool hasMenuLayout;
        private bool autoHideTextVisible;
        private bool isBorderVisible;
        internal bool isDragEnabled;
        private QuasaVex.Rendering.BaseRenderer primaryRenderer;
        private QuasaVex.Rendering.BaseRenderer secondaryRenderer;
        private eRenderMode renderMode;
        private bool isCustomRendered;
        private bool isTextVisible;
        private Rectangle previousBounds;
        private Form ownerForm;
        private bool isChildBar;
        private bool isDeferred;
        private bool isAutoArrange;
        private bool autoHideRequested;
        private System.ComponentModel.Component hostComponent;
        private bool isUpdating;
        private bool isDisposed;
        private BaseItem expandedItem;
        private BaseItem focusItem;
        private Hashtable imageCache;
        private EventHandler focusItemChanged;
        /// <summary>
        /// These are three independent ImageList references, and each is null until assigned.
        /// </summary>
        private ImageList images;
        private ImageList imagesMedium;
        private ImageList disabledImages;
        /// <summary>
        /// ArrayList accepts any object, including null and duplicates, so readers must cast and
        /// check each element.
        /// </summary>
        private ArrayList childBars;
        private bool isLoadingDefinition;
        private Monitoring.BarAccessibilityInfo accessibilityInfo;
        private bool isWrapped;
        private bool altKeyConsumed;
        private bool isFullRow;
        private bool altMenuEnabled;
        private bool isDragging;
        private int columnIndex;
        private bool dropBefore;
        private IDesignTimeProvider designTimeProvider;
        private BaseItem draggedItem;
        private IDesignTimeProvider designProvider;

		/// <summary>
		/// Occurs when Item is clicked.
		/// </summary>
		[Category("Item"), Description("Occurs when Item is clicked.")]
        public event EventHandler ItemClick
        {
            // Adding combines the handler into a multicast delegate. Adding the same handler twice
            // makes it run twice per raise, in the order the handlers were added.
            add { itemClickHandler += value; }
            // Removing takes out the last matching occurrence. Removing a handler that was never
            // added leaves the field unchanged, and removing the final one sets it back to null.
            remove { itemClickHandler -= value; }
        }
		/// <summary>
		/// Occurs after Bar is docked.
		/// </summary>
		[Description("Occurs after Bar is docked.")]
        public event EventHandler BarDock
        {
            // As with ItemClick, this accessor only edits barDockHandler and raises nothing
            // itself. The event fires wherever that field is invoked.
            add { barDockHandler += value; }
            remove { barDockHandler -= value; }
        }
		/// <summary>
		/// Occurs after Bar is undocked.
		/// </summary>
		[Description("Occurs after Bar is undocked.")]
		public event EventHandler BarUndock
        {
            add { barUndockHandler += value; }
            remove { barUndockHandler -= value; }
        }
		/// <summary>
		/// Occurs after Bar definition is loaded.
		/// </summary>
		[Description("Occurs after Bar definition is loaded.")]
		public event EventHandler DefinitionLoaded
        {
            add { definitionLoadedHandler += value; }
            remove { definitionLoadedHandler -= value; }
        }
		/// <summary>
		/// Occurs when current Dock tab has changed.
		/// </summary>
		[Description("Occurs when current Dock tab has changed.")]
        public event DotNetBarManager.DockTabChangeEventHandler DockTabChange
        {
            // Subscribers must match the DockTabChangeEventHandler signature, not EventHandler's.
            add { dockTabChangeHandler += value; }
            remove { dockTabChangeHandler -= value; }
        }
        /// <summary>
        /// Occurs when bar visibility has changed as a result of user action.
        /// </summary>
		[Description("Occurs when bar visibility has changed as a result of user action.")]
        public event EventHandler UserVisibleChanged
        {
            add { userVisibleChangedHandler += value; }
            remove { userVisibleChangedHandler -= value; }
        }
		/// <summary>
		/// Occurs when bar auto hide state has changed.
		/// </summary>
		[Description("Occurs when bar auto hide state has changed.")]
        public event EventHandler AutoHideChanged
        {
            add { autoHideChangedHandler += value; }
            remove { autoHideChangedHandler -= value; }
        }
		/// <summary>
		/// Occurs when Bar is about to be closed as a result of user clicking the Close button on the bar.
		/// </summary>
		[Description("Occurs when Bar is about to be closed as a result of user clicking the Close button on the bar.")]
        public event DotNetBarManager.BarClosingEventHandler Closing
        {
            // With several subscribers, closingHandler runs them one after another in the order
            // they were added.
            add { closingHandler += value; }
            remove { closingHandler -= value; }
        }
		/// <summary>
		/// Occurs when Bar in auto-hide state is about to be displayed.
		/// </summary>
		[Description("Occurs when Bar in auto-hide state is about to be displayed.")]
		public event DotNetBarManager.AutoHideDisplayEventHandler AutoHideDisplay
        {
            add { autoHideDisplayHandler += value; }
            remove { autoHideDisplayHandler -= value; }
        }
        /// <summary>
        /// Occurs when popup item is closing.
        /// </summary>
		[Description("Occurs when popup item is closing."), Category("Item")]
        public event EventHandler PopupClose
        {
            // popupClose, popupContainerLoad, popupOpen and popupShowing lack the Handler suffix
            // the other backing fields use. Search for these exact names to find where the events
            // fire.
            add { popupClose += value; }
            remove { popupClose -= value; }
        }
        /// <summary>
        /// Occurs when popup of type container is loading.
        /// </summary>
		[Description("Occurs when popup of type container is loading."), Category("Item")]
        public event EventHandler PopupContainerLoad
        {
            add { popupContainerLoad += value; }
            remove { popupContainerLoad -= value; }
        }
		/// <summary>
		/// Occurs when popup of type container is unloading.
		/// </summary>
		[Category("Item")]
		[Description("Occurs when popup of type container is unloading.")]
        public event EventHandler PopupContainerUnload
        {
            add { popupContainerUnloadHandler += value; }
            remove { popupContainerUnloadHandler -= value; }
        }
        /// <summary>
        /// Occurs when popup item is about to open.
        /// </summary>
		[Description("Occurs when popup item is about to open."), Category("Item")]
        public event DotNetBarManager.PopupOpenEventHandler PopupOpen
        {
            // popupOpen uses the PopupOpenEventHandler type, so subscribers need that signature.
            add { popupOpen += value; }
            remove { popupOpen -= value; }
        }
        /// <summary>
        /// Occurs just before popup window is shown.
        /// </summary>
		[Description("Occurs just before popup window is shown."), Category("Item")]
        public event EventHandler PopupShowing
        {
            add { popupShowing += value; }
            remove { popupShowing -= value; }
        }

        /// <summary>
        /// Occurs before dock tab is displayed.
        /// </summary>
		[Description("Occurs before dock tab is displayed.")]
        public event EventHandler BeforeDockTabDisplayed
        {
            add { beforeDockTabDisplayedHandler += value; }
            remove { beforeDockTabDisplayedHandler -= value; }
        }
        /// <summary>
        /// Occurs when caption button is clicked on bars with grab handle style task pane.
        /// </summary>
        [Description("Occurs when caption button is clicked on bars with grab handle style task pane.")]
        public event EventHandler CaptionButtonClick
        {
            // Like every accessor above, this one touches only its own backing field and no other
            // bar state, so subscribing before or after the control's handle exists makes no
            // difference here.
            add { captionButtonClickHandler += value; }
            remove { captionButtonClickHandler -= value; }
        }
    }
}
