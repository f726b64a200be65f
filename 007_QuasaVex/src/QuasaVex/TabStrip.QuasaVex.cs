/*
 * A partial Windows Forms control that draws a strip of tabs. This part holds its event plumbing,
 * its state fields, a few properties, the constructor, resize handling and the painting of the
 * navigation box. Event handlers are kept in private delegate fields through explicit add/remove
 * accessors. The constructor loads shared colors when needed, creates the tab collection and sets
 * user-paint, double-buffered styles. It also wires the navigation box's previous, next and close
 * clicks and the color scheme's change notification to handlers. A resize with a non-zero size
 * resets the layout pass counter, recalculates sizes and then brings the selected tab into view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuasaVex {
	[ToolboxItem(true),ComVisible(false), Designer(typeof(Design.TabStripDesigner))]
	public partial class TabStrip : Control {
		
		/// <summary>
		/// Each event below stores its subscribers in one of these delegate fields, and a field
		/// stays null until a handler is added.
		/// </summary>
		private SelectedTabChangedEventHandler selectedTabChangedHandler;
		private SelectedTabChangingEventHandler selectedTabChangingHandler;
		private TabMovedEventHandler tabMovedHandler;
		private UserActionEventHandler navigateBackHandler;
		private UserActionEventHandler navigateForwardHandler;
		private UserActionEventHandler tabItemCloseHandler;
		private EventHandler tabItemOpenHandler;
		private EventHandler beforeTabDisplayHandler;
		private EventHandler tabRemovedHandler;
		private EventHandler tabsClearedHandler;
		private EventHandler contentChangedHandler;
		private MeasureTabItemEventHandler measureTabItem;
		private RenderTabItemEventHandler preRenderTabItemHandler;
		private RenderTabItemEventHandler postRenderTabItemHandler;
		/// <summary>
		/// The accessors combine and remove delegates with += and -=, so removing a handler that
		/// was never added leaves the field as it was.
		/// </summary>
		public event SelectedTabChangedEventHandler SelectedTabChanged {
			add { selectedTabChangedHandler += value; }
			remove { selectedTabChangedHandler -= value; }
		}
		public event SelectedTabChangingEventHandler SelectedTabChanging {
			add { selectedTabChangingHandler += value; }
			remove { selectedTabChangingHandler -= value; }
		}
		public event TabMovedEventHandler TabMoved {
			add { tabMovedHandler += value; }
			remove { tabMovedHandler -= value; }
		}
		public event UserActionEventHandler NavigateBack {
			add { navigateBackHandler += value; }
			remove { navigateBackHandler -= value; }
		}
		public event UserActionEventHandler NavigateForward {
			add { navigateForwardHandler += value; }
			remove { navigateForwardHandler -= value; }
		}
		public event UserActionEventHandler TabItemClose {
			add { tabItemCloseHandler += value; }
			remove { tabItemCloseHandler -= value; }
		}
		public event EventHandler TabItemOpen {
			add { tabItemOpenHandler += value; }
			remove { tabItemOpenHandler -= value; }
		}
		public event EventHandler BeforeTabDisplay {
			add { beforeTabDisplayHandler += value; }
			remove { beforeTabDisplayHandler -= value; }
		}
		public event EventHandler TabRemoved {
			add { tabRemovedHandler += value; }
			remove { tabRemovedHandler -= value; }
		}
		public event EventHandler TabsCleared {
			add { tabsClearedHandler += value; }
			remove { tabsClearedHandler -= value; }
		}
		/// <summary>
		/// Internal, so only code in this assembly can subscribe to content changes.
		/// </summary>
		internal event EventHandler ContentChanged {
			add { contentChangedHandler += value; }
			remove { contentChangedHandler -= value; }
		}
		public event MeasureTabItemEventHandler MeasureTabItem {
			add { measureTabItem += value; }
			remove { measureTabItem -= value; }
		}
		public event RenderTabItemEventHandler PreRenderTabItem {
			add { preRenderTabItemHandler += value; }
			remove { preRenderTabItemHandler -= value; }
		}
		public event RenderTabItemEventHandler PostRenderTabItem {
			add { postRenderTabItemHandler += value; }
			remove { postRenderTabItemHandler -= value; }
		}
		private eTabStripAlignment alignment = eTabStripAlignment.Bottom;
		private TabsCollection tabs = null;
		private ImageList imageList = null;
		private TabItem hotTab = null;
		private bool drawsBackground = true;
		private bool allowDragDrop = false;
		private Bar scrollerBar = null;
		private bool isScrolling = false;
		private bool showNavigation = true;
		private bool showScrollButtons = true;
		private int layoutPass = 0;
		private TabStripScroll.TabScrollButtons navigationBox = null;
		private bool showCloseButtons = true;
		private bool hasFocusFrame = false;
		private Form parentForm = null;
		private bool isDragging = false;
		private int tabPadding = 32; /* Hardcoded */
		private bool showTabIcons = true;
		private bool allowReorder = true;
		private bool showTabText = true;
		private Font selectedFont = null;
		private bool isMouseDown = false;
		private bool hideUnselectedText = false;
		private Rendering2.TabRenderer renderer = null;
		private TabItem closeButtonTab = null;
		private eTabStripStyle tabStyle = eTabStripStyle.Flat;
		private Color flatBorderColor = Color.Empty;
		private Color tabBackColor = Color.Empty;
		private Color borderAccentColor = Color.Empty;
		private Color customColor = Color.Empty;
		private bool isDirty = false;
		private int animationInterval = 300;
		private TabColorScheme colorScheme = null;
		private TabItem lastTab = null;
		private bool showFocusRect = true;
		private bool allowScroll = false;
		private int minTextWidth = 4;
		private int firstVisibleIndex = 0;
		private eTabLayoutType layoutType = eTabLayoutType.FitContainer;
		private ToolTip tooltip = null;
		private TabItem pressedTab = null;
		private bool isResizing = false;
		private Rectangle contentBounds = Rectangle.Empty;
		private Size tabSize = Size.Empty;
		private bool closeButtonsEnabled = false;
		private eTabCloseButtonPosition closeButtonPosition = eTabCloseButtonPosition.Left;
		/// <summary>
		/// Never assigned in the code shown, so it holds Size's default of 0 by 0 unless set
		/// elsewhere.
		/// </summary>
		private static Size DefaultTabSize;
		/// <summary>
		/// Each new instance copies the static value at construction, and Size is a struct, so
		/// later changes to the static do not reach existing instances.
		/// </summary>
		private Size closeButtonSize = TabStrip.DefaultTabSize;
		private Image leftArrowImage = null;
		private Image rightArrowImage = null;
		private bool closeButtonHidden = true;
		private bool antiAliasEnabled = false;
		private bool isCloseEnabled = true;
		private int minTabWidth = 0;
		private int cachedTabHeight = -1;
		private bool isLayoutValid = true;
		private Point scrollOffset = Point.Empty;
		private bool isNavigating = false;
		private Cursor normalCursor = null;
		private Cursor dragCursor = null;
		internal bool isDesignTime = false;
		/// <summary>
		/// Hidden from the property grid and from IntelliSense, but both accessors still pass
		/// straight through to the base control.
		/// </summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]public override System.Drawing.Image BackgroundImage {
			get {
				Image ret = base.BackgroundImage;
				return ret;
			}
			set {
				base.BackgroundImage = value;
			}
		}
		[Category("Appearance"),Browsable(true),Description("Gets or sets Min TabItem width."),DefaultValue(false)]public int MinTabItemWidth {
			get {
				int width = minTabWidth;
				return width;
			}
			// Stores the width without calling Invalidate, unlike AntiAlias, so nothing is redrawn
			// until another change triggers a paint.
			set {
				minTabWidth = value;
			}
		}
		[Category("Appearance"),Browsable(true),Description("Gets or sets whether anti-aliasing is used while painting."),DefaultValue(false)]public bool AntiAlias {
			get {
				bool enabled = antiAliasEnabled;
				return enabled;
			}
			set {
				// Invalidates only when the value really changes, which avoids a repaint when the
				// same value is assigned again.
				if(antiAliasEnabled != value) {
					antiAliasEnabled = value;
					Invalidate();
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)] protected override void OnResize(EventArgs e) {
			// The base call runs first so Resize subscribers are notified even when layout is
			// skipped below.
			base.OnResize(e);
			// A zero width or height, as when the control is collapsed, leaves no area to lay out,
			// so the method returns before any recalculation.
			if(Width == 0 || Height == 0) {
				return;
			}
			// The layout pass counter goes back to 0 before RecalcSize, so the recalculation
			// starts from the first pass.
			layoutPass = 0;
			RecalcSize();
			EnsureVisible(SelectedTab);
		}
		[MethodImpl(MethodImplOptions.NoInlining)] public TabStrip() {
			// Skipped when ColorFunctions already reports its colors as loaded, so later instances
			// reuse them; otherwise system and display settings are refreshed before the colors
			// are loaded.
			if(!ColorFunctions.ColorsLoaded) {
				NativeMethods.NativeMethods.UpdateSystemSettings();
				NativeMethods.NativeMethods.UpdateDisplaySettings();
				ColorFunctions.LoadColors();
			}
			tabs = new TabsCollection(this);
			// Selectable lets the strip take focus. UserPaint with AllPaintingInWmPaint and
			// DoubleBuffer gives buffered painting inside WM_PAINT. Opaque skips background
			// erasing, so painting has to cover the whole client area. ResizeRedraw repaints after
			// every resize.
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Opaque, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			// The navigation box is built with a reference to this control, and its three click
			// events are routed to this control's scroll and close handlers.
			navigationBox = new TabStripScroll.TabScrollButtons(this);
			navigationBox.PreviousClicked += new EventHandler(OnScrollPreviousClick);
			navigationBox.CloseClicked += new EventHandler(OnScrollCloseClick);
			navigationBox.NextClicked += new EventHandler(OnScrollNextClick);
			// The scheme is built from tabStyle at its default of Flat, and its ColorChanged event
			// is wired so color edits reach this control.
			colorScheme = new TabColorScheme(tabStyle);
			colorScheme.ColorChanged += new EventHandler(OnColorSchemeChanged);
		}
		/// <summary>
		/// Inflate(-1, -1) moves each edge inward by one pixel, so (0, 0, 100, 20) becomes (1, 1,
		/// 98, 18). Rectangle is a struct, so the caller's own value is not changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] private Rectangle ShrinkBounds(Rectangle rect) {
			rect.Inflate(-1, -1);
			Rectangle result = rect;
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)] internal void PaintTabStrip3(Graphics g) {
			// Paints the navigation box only when it is visible and scrolling is enabled. The &&
			// test skips the ScrollingEnabled check when the box is hidden.
			if(IsNavigationBoxVisible() && navigationBox.ScrollingEnabled) {
				navigationBox.Paint(g);
			}
		}
	}
}
