using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace QuasaVex
{
	/// <summary>
	/// The parts of the bar its other files call and none declares.
	/// </summary>
	public partial class Bar
	{
		#region Other names of declared fields
		// Bar.DockedSize.cs and some other files use these names for fields Bar.cs declares.
		private ref BarLayoutInfo _layoutState { get { return ref buttons; } }
		private ref GenericItemContainer _genericItemContainer { get { return ref itemContainer; } }
		private ref eBarState _barState { get { return ref barState; } }
		private ref eGrabHandleStyle _grabHandleStyle { get { return ref grabHandleStyle; } }
		private ref bool _hasFocus { get { return ref IsActive; } }
		private ref SideBarImage _sideBarImageState { get { return ref sideImage; } }
		private ref Rectangle _sideBarImageBounds { get { return ref clientBounds; } }
		private ref BaseItem _customizeItem { get { return ref rootItem; } }
		private ref object _originalContainerControl { get { return ref containerControl; } }
		private ref Point _parentItemScreenLocation { get { return ref dragStartPoint; } }
		private ref DockSiteInfo _autoHideDockSiteInfo { get { return ref dockSiteInfo2; } }
		private ref Point m_SizingStartPoint { get { return ref mouseDownLocation; } }
		private ref eTabStripAlignment tabStripAlignment { get { return ref tabAlignment; } }
		private ref BarAnimator helperWindow { get { return ref animator; } }
		private ref bool isCustomizing { get { return ref isDeferred; } }
		private ref System.ComponentModel.Component hotItem { get { return ref hostComponent; } }
		private ref Hashtable shortcuts { get { return ref imageCache; } }
		private ref Hashtable shortcutTable { get { return ref imageCache; } }
		private ref EventHandler popupContainerUnload { get { return ref popupContainerUnloadHandler; } }

		/// <summary>Width of the auto-hide pin glyph.</summary>
		private const int PinGlyphWidth = 10;
		/// <summary>Set while layout must not run (the bar is being set up or changed).</summary>
		private bool isShowInProgress;
		private bool _isCreatingParams;
		private bool initializing;
		/// <summary>Docked height and width of the bar as a share of its line, in thousandths.</summary>
		private int heightRatio, widthRatio;
		private bool m_LockDockPosition, m_SaveLayoutChanges = true, m_MenuFocused;
		private int m_UserWidth, m_UserHeight;
		#endregion

		#region Properties
		/// <summary>
		/// The bar's items.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SubItemsCollection Items
		{
			get { return itemContainer.SubItems; }
		}

		[Browsable(false)]
		public GenericItemContainer ItemsContainer
		{
			get { return itemContainer; }
		}

		/// <summary>
		/// The look of the bar and its items.
		/// </summary>
		[Category("Appearance"), DefaultValue(eDotNetBarStyle.OfficeXP)]
		public eDotNetBarStyle Style
		{
			get { return itemContainer.Style; }
			set
			{
				itemContainer.Style = value;
				foreach (BaseItem item in itemContainer.SubItems)
					item.Style = value;
				if (!initializing)
					RecalcLayout();
			}
		}

		/// <summary>
		/// True when a visual theme of the system paints the bar.
		/// </summary>
		[Browsable(false)]
		public bool IsThemed
		{
			get { return itemContainer.ThemeAware && ThemeSettings.ThemeRenderer.ThemesActive; }
		}

		[Browsable(false)]
		public eBarState BarState
		{
			get { return barState; }
		}

		/// <summary>
		/// The line of its dock site the bar stands on.
		/// </summary>
		[Browsable(false), DefaultValue(0)]
		public int DockLine
		{
			get { return dockIndex2; }
			set { dockIndex2 = value; }
		}

		/// <summary>
		/// The bar's distance from the start of its line.
		/// </summary>
		[Browsable(false), DefaultValue(0)]
		public int DockOffset
		{
			get { return anchorIndex; }
			set { anchorIndex = value; }
		}

		[Browsable(false)]
		public eOrientation DockOrientation
		{
			get { return itemContainer.Orientation; }
			set
			{
				if (itemContainer.Orientation == value)
					return;
				itemContainer.Orientation = value;
				foreach (BaseItem item in itemContainer.SubItems)
					item.Orientation = value;
			}
		}

		[Browsable(false)]
		public bool Docked
		{
			get { return barState == eBarState.Docked; }
		}

		[Browsable(false)]
		public Control DockedSite
		{
			get { return barState == eBarState.Docked ? Parent as DockSite : null; }
		}

		/// <summary>
		/// Whether the docked bar takes the whole length of its line.
		/// </summary>
		[DefaultValue(false), Category("Layout")]
		public bool Stretch
		{
			get { return isAnchored; }
			set
			{
				isAnchored = value;
				if (!initializing)
					RecalcLayout();
			}
		}

		[DefaultValue(false), Category("Layout")]
		public bool LockDockPosition
		{
			get { return m_LockDockPosition; }
			set { m_LockDockPosition = value; }
		}

		public bool CanDockTop { get { return allowDocking; } }
		public bool CanDockBottom { get { return allowDocking; } }
		public bool CanDockLeft { get { return allowDocking; } }
		public bool CanDockRight { get { return allowDocking; } }
		public bool CanDockDocument { get { return allowDocking && LayoutType == eLayoutType.DockContainer; } }

		[Browsable(false)]
		public Color CaptionBackColor
		{
			get { return captionBackColor; }
			set { captionBackColor = value; Invalidate(); }
		}

		/// <summary>
		/// The index of the dock tab shown, or -1.
		/// </summary>
		[Browsable(false)]
		public int SelectedDockTab
		{
			get
			{
				for (int i = 0; i < itemContainer.SubItems.Count; i++)
					if (itemContainer.SubItems[i] is DockContainerItem && itemContainer.SubItems[i].Displayed)
						return i;
				return itemContainer.SubItems.Count > 0 && itemContainer.SubItems[0] is DockContainerItem ? 0 : -1;
			}
			set
			{
				for (int i = 0; i < itemContainer.SubItems.Count; i++)
					itemContainer.SubItems[i].Displayed = i == value;
				if (tabStrip != null && value >= 0 && value < tabStrip.Tabs.Count)
					tabStrip.SelectedTabIndex = value;
				RecalcLayout();
			}
		}

		/// <summary>
		/// Whether the manager saves this bar's layout.
		/// </summary>
		[DefaultValue(true), Category("Behavior")]
		public bool SaveLayoutChanges
		{
			get { return m_SaveLayoutChanges; }
			set { m_SaveLayoutChanges = value; }
		}

		/// <summary>
		/// Width and height the user gave the docked bar by dragging its edge.
		/// </summary>
		internal int UserWidth
		{
			get { return m_UserWidth; }
			set { m_UserWidth = value; }
		}

		internal int UserHeight
		{
			get { return m_UserHeight; }
			set { m_UserHeight = value; }
		}

		/// <summary>
		/// How many tabs of other bars docked into this one it shows.
		/// </summary>
		internal int ParentItemsCount
		{
			get
			{
				int count = 0;
				foreach (BaseItem item in itemContainer.SubItems)
					if ("Navy".Equals(item.Tag))
						count++;
				return count;
			}
		}

		/// <summary>
		/// Whether the bar's caption follows the text of its selected dock tab.
		/// </summary>
		[DefaultValue(false), Category("Behavior")]
		public bool AutoSyncBarCaption
		{
			get { return hasDockedPanel; }
			set { hasDockedPanel = value; }
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			if (itemContainer == null)
				return;
			if (itemContainer.Style == eDotNetBarStyle.Office2000)
				PaintOffice(e.Graphics);
			else
				PaintDotNet(e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (barState == eBarState.Floating && !isCustomRendered && itemContainer != null)
				RecalcSize();
			Invalidate();
		}

		/// <summary>
		/// The bar's colours: the renderer's colour table for the rendered styles, else the bar's
		/// own scheme once a layout changed it, else its manager's.
		/// </summary>
		private ColorScheme GetColors()
		{
			QuasaVex.Rendering.Office2007Renderer renderer = GetRenderer() as QuasaVex.Rendering.Office2007Renderer;
			if (renderer != null && Drawing.GradientBrushFactory.IsRenderedStyle(Style))
				return renderer.ColorTable.LegacyColors;
			if (owner is DotNetBarManager && !colorScheme.SchemeChanged)
				return ((DotNetBarManager)owner).ColorScheme;
			return colorScheme;
		}

		private ItemPaintArgs CreateItemPaintArgs(Graphics g)
		{
			ItemPaintArgs pa = new ItemPaintArgs(Owner as IOwner, this, g, GetColors());
			pa.IsOnMenuBar = MenuBar;
			pa.IsOnPopupBar = barState == eBarState.Popup;
			pa.IsOnMenu = barState == eBarState.Popup;
			pa.SetRenderer(GetRenderer());
			return pa;
		}

		private ItemPaintArgs GetItemPaintArgs(Graphics g)
		{
			return CreateItemPaintArgs(g);
		}

		/// <summary>
		/// The renderer that paints the bar: the bar's own when its render mode says so, else the
		/// global one; null paints the built-in way.
		/// </summary>
		private QuasaVex.Rendering.BaseRenderer GetRenderer()
		{
			if (renderMode == eRenderMode.Global)
				return QuasaVex.Rendering.GlobalManager.Renderer;
			return primaryRenderer;
		}

		private ControlRendering.ControlRenderer GetControlRenderer()
		{
			if (behavior == null)
				behavior = new ControlRendering.ControlRenderer(this);
			return behavior;
		}

		private ControlRendering.ControlRenderer GetCaptionRenderer()
		{
			return GetControlRenderer();
		}

		private ComboBoxRendering.ComboBoxRenderer GetComboBoxRenderer()
		{
			if (styleInfo == null)
				styleInfo = new ComboBoxRendering.ComboBoxRenderer(this);
			return styleInfo;
		}

		private ComboBoxRendering.ComboBoxRenderer GetBackgroundRenderer()
		{
			return GetComboBoxRenderer();
		}

		private bool IsWinXP()
		{
			return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(5, 1);
		}

		private bool IsThemeActive()
		{
			return ThemeSettings.ThemeRenderer.ThemesActive;
		}

		private bool IsGradientStyle()
		{
			return itemContainer.Style != eDotNetBarStyle.Office2000 && itemContainer.Style != eDotNetBarStyle.OfficeXP;
		}

		private bool HasRoundedBorder()
		{
			return isRoundedCorners;
		}

		/// <summary>
		/// Whether the floating caption shows the customize button.
		/// </summary>
		private bool GetShowSystemButton()
		{
			return CanShowCustomizeButton();
		}

		private bool CanShowCustomizeButton()
		{
			return barState == eBarState.Floating && LayoutType == eLayoutType.Toolbar && CanCustomize;
		}

		/// <summary>
		/// Drops the cached background image of the popup, so the next paint draws it anew.
		/// </summary>
		private void RecreateBarImage()
		{
			if (BackgroundImage != null && barState == eBarState.Popup)
				Invalidate();
		}

		private void CachePopupImage(Bar bar)
		{
		}

		private void PaintBarBackgroundImage(Graphics g)
		{
			if (BackgroundImage == null)
				return;
			Drawing.GradientBrushFactory.DrawBackgroundImage(g, ClientRectangle, BackgroundImage, backgroundImagePosition, backgroundImageAlpha);
		}

		/// <summary>
		/// Paints the border of the bar and, for a floating bar, its caption.
		/// </summary>
		private void PaintBorderAndXPCaption(Graphics g)
		{
			ColorScheme colors = GetColors();
			if (barState == eBarState.Floating)
			{
				Rectangle r = new Rectangle(0, 0, Width, Height);
				using (Pen pen = new Pen(colors.BarFloatingBorder))
					NativeMethods.NativeMethods.DrawRectangle(g, pen, r);
				Rectangle caption = new Rectangle(2, 2, Width - 4, GetCaptionSize());
				using (Brush brush = new SolidBrush(colors.BarCaptionBackground))
					g.FillRectangle(brush, caption);
				PaintCaptionText(CreateItemPaintArgs(g), caption);
			}
			else if (borderType != eBorderType.None)
			{
				using (Pen pen = new Pen(colors.BarDockedBorder))
					NativeMethods.NativeMethods.DrawRectangle(g, pen, ClientRectangle);
			}
		}

		private bool HasShadow()
		{
			IOwnerMenuSupport menu = owner as IOwnerMenuSupport;
			return barState == eBarState.Popup && menu != null && menu.ShowPopupShadow;
		}

		private bool ShadowSupported()
		{
			return Environment.OSVersion.Platform == PlatformID.Win32NT;
		}
		#endregion

		#region Layout metrics
		private int GetCaptionSize()
		{
			return Math.Max(CaptionHeight, Font.Height + 4);
		}

		private int GetFloatingTitleHeight()
		{
			return GetCaptionSize() + 3;
		}

		private int GetTopOffset()
		{
			return barState == eBarState.Popup ? 3 : 2;
		}

		private int GetLeftOffset()
		{
			return barState == eBarState.Popup ? 3 : 2;
		}

		private int GetRightOffset()
		{
			return barState == eBarState.Popup ? 3 : 2;
		}

		private int GetBottomOffset()
		{
			return barState == eBarState.Popup ? 3 : 2;
		}

		private void InitializeRenderState()
		{
			renderState.Left = 3;
			renderState.Top = GetFloatingTitleHeight();
			renderState.Right = 3;
			renderState.Bottom = 3;
		}

		/// <summary>
		/// The smallest size of the docked bar: its items' size for toolbars, the largest minimum
		/// size of its dock tabs for dock containers.
		/// </summary>
		internal Size MinimumDockSize(eOrientation orientation)
		{
			if (LayoutType == eLayoutType.DockContainer)
			{
				Size min = new Size(MinimumBarSize, MinimumBarSize);
				foreach (BaseItem item in itemContainer.SubItems)
				{
					DockContainerItem dock = item as DockContainerItem;
					if (dock != null)
						min = new Size(Math.Max(min.Width, dock.MinimumSize.Width), Math.Max(min.Height, dock.MinimumSize.Height));
				}
				return min;
			}
			return new Size(orientation == eOrientation.Horizontal ? GetMinimumToolbarSize() : MinimumBarSize,
				orientation == eOrientation.Horizontal ? MinimumBarSize : GetMinimumToolbarSize());
		}

		/// <summary>
		/// The size the bar takes when docked with the given orientation.
		/// </summary>
		internal Size PreferredDockSize(eOrientation orientation)
		{
			Size min = MinimumDockSize(orientation);
			if (LayoutType == eLayoutType.DockContainer)
			{
				Size floating = GetFloatingSize();
				return new Size(Math.Max(min.Width, orientation == eOrientation.Vertical ? floating.Width : 0), Math.Max(min.Height, orientation == eOrientation.Horizontal ? floating.Height : 0));
			}
			return new Size(Math.Max(min.Width, Width), Math.Max(min.Height, Height));
		}

		private Size TranslateDpi(Size size)
		{
			return size;
		}

		private void SetDockLine(int line)
		{
			DockLine = line;
		}

		private int GetParentSideDockWidth()
		{
			return Parent != null ? Parent.Width : 0;
		}

		private int GetParentBottomDockHeight()
		{
			return Parent != null ? Parent.Height : 0;
		}

		/// <summary>
		/// Keeps the dock site at least as wide (high) as the bar's minimum.
		/// </summary>
		private void SetParentMinimumDockSize()
		{
			if (Parent != null && Parent.Width < MinimumDockSize(eOrientation.Vertical).Width)
				Parent.Width = MinimumDockSize(eOrientation.Vertical).Width;
		}

		private void SetParentMinimumBottomDockSize()
		{
			if (Parent != null && Parent.Height < MinimumDockSize(eOrientation.Horizontal).Height)
				Parent.Height = MinimumDockSize(eOrientation.Horizontal).Height;
		}

		/// <summary>
		/// The bar before the given one on its dock line, or null.
		/// </summary>
		private Bar GetPreviousBar(Bar bar)
		{
			Bar previous = null;
			if (bar.Parent == null)
				return null;
			foreach (Control c in bar.Parent.Controls)
			{
				Bar b = c as Bar;
				if (b == bar)
					return previous;
				if (b != null && b.Visible && b.DockLine == bar.DockLine)
					previous = b;
			}
			return null;
		}

		/// <summary>
		/// The bar after the given one on its dock line, or null.
		/// </summary>
		private Bar GetNextBar(Bar bar)
		{
			bool found = false;
			if (bar.Parent == null)
				return null;
			foreach (Control c in bar.Parent.Controls)
			{
				Bar b = c as Bar;
				if (b == bar)
					found = true;
				else if (found && b != null && b.Visible && b.DockLine == bar.DockLine)
					return b;
			}
			return null;
		}

		/// <summary>
		/// After a change of layout: the form lays its docked controls out again.
		/// </summary>
		private void PerformParentLayout()
		{
			if (barState == eBarState.Docked && Parent != null && Parent.Parent != null)
				Parent.Parent.PerformLayout();
		}

		internal void RefreshParentLayout()
		{
			PerformParentLayout();
		}
		#endregion

		#region Dock tabs
		/// <summary>
		/// Whether the tabs of the dock container are shown.
		/// </summary>
		private bool IsMdiTabsVisible()
		{
			return tabStrip != null && tabStrip.Visible;
		}

		/// <summary>
		/// Places the tab strip of the dock container along the bar's edge.
		/// </summary>
		private void ResizeMDITabs(bool refresh)
		{
			if (tabStrip == null || !tabStrip.Visible)
				return;
			Rectangle r = ClientRectangle;
			switch (tabAlignment)
			{
				case eTabStripAlignment.Top:
					tabStrip.Bounds = new Rectangle(r.X, r.Y, r.Width, MinimumBarSize);
					break;
				case eTabStripAlignment.Left:
					tabStrip.Bounds = new Rectangle(r.X, r.Y, MinimumBarSize, r.Height);
					break;
				case eTabStripAlignment.Right:
					tabStrip.Bounds = new Rectangle(r.Right - MinimumBarSize, r.Y, MinimumBarSize, r.Height);
					break;
				default:
					tabStrip.Bounds = new Rectangle(r.X, r.Bottom - MinimumBarSize, r.Width, MinimumBarSize);
					break;
			}
			if (refresh)
				tabStrip.Refresh();
		}

		/// <summary>
		/// Creates or updates the tab strip of a dock container: a tab for each visible dock tab,
		/// shown while there is more than one.
		/// </summary>
		private void RefreshTabStrip(bool refresh)
		{
			if (LayoutType != eLayoutType.DockContainer)
				return;
			if (tabStrip == null)
			{
				tabStrip = new TabStrip();
				tabStrip.TabAlignment = tabAlignment;
				tabStrip.SelectedTabChanged += delegate { SelectDockTab(tabStrip.SelectedTabIndex); };
				Controls.Add(tabStrip);
			}
			int selected = SelectedDockTab;
			tabStrip.Tabs.Clear();
			foreach (BaseItem item in itemContainer.SubItems)
			{
				if (!item.Visible)
					continue;
				TabItem tab = new TabItem();
				tab.Text = item.Text;
				tabStrip.Tabs.Add(tab);
			}
			tabStrip.Visible = tabStrip.Tabs.Count > 1;
			if (selected >= 0 && selected < tabStrip.Tabs.Count)
				tabStrip.SelectedTabIndex = selected;
			ResizeMDITabs(refresh);
		}

		private void SelectDockTab(int index)
		{
			if (index < 0 || index == SelectedDockTab)
				return;
			SelectedDockTab = index;
			if (dockTabChangeHandler != null)
				dockTabChangeHandler(this, new DockTabChangeEventArgs(null, itemContainer.SubItems[index]));
		}

		/// <summary>
		/// Shows the caption close button of a dock container only when it may be closed.
		/// </summary>
		private void CreateShowCaption()
		{
			RefreshTabStrip(false);
		}

		/// <summary>
		/// Makes the bar a dock container: the first dock tab is shown and the tabs are built.
		/// </summary>
		private void InitializeDockContainer(bool refresh)
		{
			if (SelectedDockTab < 0 && itemContainer.SubItems.Count > 0)
				itemContainer.SubItems[0].Displayed = true;
			RefreshTabStrip(refresh);
		}

		/// <summary>
		/// Refreshes the dock container after its tabs changed; an empty one hides when hideWhenEmpty.
		/// </summary>
		private void RefreshDockContainer(bool refresh)
		{
			RefreshTabStrip(refresh);
			if (hideWhenEmpty && itemContainer.VisibleSubItems == 0 && barState != eBarState.Floating)
				base.Visible = false;
		}

		/// <summary>
		/// True when the bar stays hidden after it leaves auto-hide (it has nothing to show).
		/// </summary>
		private bool ShouldStayHiddenWhenEmpty()
		{
			return hideWhenEmpty && itemContainer.VisibleSubItems == 0;
		}

		/// <summary>
		/// Before the bar is auto-hidden: the size it had docked is kept.
		/// </summary>
		private void SaveAutoHideDockedSize()
		{
			dockSiteInfo2.DockedWidth = Width;
			dockSiteInfo2.DockedHeight = Height;
		}

		/// <summary>
		/// After the bar is auto-hidden: its tab on the auto-hide panel is shown.
		/// </summary>
		private void InvalidateAutoHidePanel()
		{
			AutoHidePanel panel = GetAutoHidePanel();
			if (panel != null)
				panel.Invalidate();
		}

		/// <summary>
		/// Raises AutoHideChanged of the bar and of its manager.
		/// </summary>
		protected virtual void OnAutoHideChanged(EventArgs e)
		{
			if (autoHideChangedHandler != null)
				autoHideChangedHandler(this, e);
			if (owner is DotNetBarManager)
				((DotNetBarManager)owner).InvokeAutoHideChanged(this);
		}
		#endregion

		#region Mouse, keyboard and clicks
		private BaseItem m_PressedItem;
		private int m_MenuFocusIndex = -1;
		private bool m_DesignTime;

		/// <summary>
		/// A press on the grab handle (or the caption of a floating bar) starts dragging the bar;
		/// a press on an item with sub-items opens or closes them; a press on another item
		/// presses it.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (this.DesignMode)
				return;
			BaseItem item = itemContainer.ItemAtLocation(e.X, e.Y);
			if (item == null && e.Button == MouseButtons.Left && barState != eBarState.Popup && owner is IOwnerBarSupport && !m_LockDockPosition
				&& (BarBounds.Contains(e.X, e.Y) || barState == eBarState.Floating && e.Y < GetFloatingTitleHeight()))
			{
				isLayoutSuspended = true;
				dragGripOffset = new Point(e.X, e.Y);
				Capture = true;
				return;
			}
			if (e.Button == MouseButtons.Right && item == null && owner is IOwnerBarSupport)
			{
				((IOwnerBarSupport)owner).BarContextMenu(this, e);
				return;
			}
			if (item == null || !item.Enabled)
				return;
			item.InternalMouseDown(e);
			if (e.Button == MouseButtons.Left && item is PopupItem && item.SubItems.Count > 0)
			{
				item.Expanded = !item.Expanded;
				m_PressedItem = null;
			}
			else
				m_PressedItem = item;
		}

		/// <summary>
		/// Releasing the mouse ends a drag (docking the bar where the outline showed) or clicks the
		/// pressed item when the mouse is still over it.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (isLayoutSuspended)
			{
				isLayoutSuspended = false;
				Capture = false;
				Cursor = Cursors.Default;
				if (ownerForm != null && ownerForm.Visible)
				{
					ownerForm.Visible = false;
					ApplyDockState(dockSiteInfo, Control.MousePosition);
				}
				return;
			}
			BaseItem item = itemContainer.ItemAtLocation(e.X, e.Y);
			BaseItem pressed = m_PressedItem;
			m_PressedItem = null;
			if (item != null && item == pressed && e.Button == MouseButtons.Left)
				item.RaiseClick();
		}

		/// <summary>
		/// While the bar is dragged with the button down it keeps the mouse, also when it moves
		/// into or out of its floating window.
		/// </summary>
		protected override void OnMouseCaptureChanged(EventArgs e)
		{
			base.OnMouseCaptureChanged(e);
			if (isLayoutSuspended && !Capture && (Control.MouseButtons & MouseButtons.Left) != 0 && IsHandleCreated)
				BeginInvoke(new MethodInvoker(delegate { if (isLayoutSuspended) Capture = true; }));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			itemContainer.InternalMouseLeave();
		}

		/// <summary>
		/// Raises ItemClick of the bar and of its owner for an item of the bar.
		/// </summary>
		internal void InvokeItemClick(BaseItem item)
		{
			if (itemClickHandler != null)
				itemClickHandler(item, EventArgs.Empty);
			IOwnerItemEvents events = owner as IOwnerItemEvents;
			if (events != null && owner != this)
				events.InvokeItemClick(item);
		}

		/// <summary>
		/// Ends a drag of the bar: the outline goes and a floating bar returns where it was.
		/// </summary>
		private void EndDrag(bool restore, Point location)
		{
			isLayoutSuspended = false;
			Capture = false;
			if (ownerForm != null)
				ownerForm.Visible = false;
			if (previousBounds != Rectangle.Empty)
			{
				NativeMethods.NativeMethods.DrawOutlineFrame(previousBounds, 3);
				previousBounds = Rectangle.Empty;
			}
			if (restore && floatingHost != null && barState == eBarState.Floating)
				floatingHost.Location = location.IsEmpty ? dockedRect.Location : location;
		}

		private void DoHide()
		{
			if (barState == eBarState.Floating && floatingHost != null)
				floatingHost.Hide();
			base.Visible = false;
			if (barState == eBarState.Docked && Parent is DockSite)
				((DockSite)Parent).RecalcLayout();
			if (userVisibleChangedHandler != null)
				userVisibleChangedHandler(this, EventArgs.Empty);
		}

		internal bool IsMenuFocused()
		{
			return m_MenuFocused;
		}

		/// <summary>
		/// Gives the menu bar the keyboard (its first item is chosen) or takes it back.
		/// </summary>
		internal void SetMenuFocus(bool focus)
		{
			m_MenuFocused = focus;
			m_MenuFocusIndex = -1;
			if (focus)
				MoveMenuFocus(1);
			else
				SetFocusedMenuItem(null);
			Invalidate();
		}

		/// <summary>
		/// Takes the keyboard from the bar: open menus close.
		/// </summary>
		internal void ReleaseFocus()
		{
			BaseItem expanded = itemContainer.ExpandedItem();
			if (expanded != null)
				expanded.Expanded = false;
			SetMenuFocus(false);
		}

		/// <summary>
		/// Activates the menu bar from the keyboard.
		/// </summary>
		internal void ActivateMenuBar()
		{
			SetMenuFocus(true);
		}

		internal void HideAccessKeys()
		{
			if (!alwaysDisplayAccelerators)
				Invalidate();
		}

		private void SetFocusedMenuItem(BaseItem item)
		{
			IOwner o = owner as IOwner;
			if (o != null && owner != this)
				o.SetFocusItem(item);
			else
				((IOwner)this).SetFocusItem(item);
		}

		private void MoveMenuFocus(int step)
		{
			int count = itemContainer.SubItems.Count;
			for (int n = 0; n < count; n++)
			{
				m_MenuFocusIndex = (m_MenuFocusIndex + step + count) % count;
				BaseItem item = itemContainer.SubItems[m_MenuFocusIndex];
				if (item.Visible && item.Enabled)
				{
					SetFocusedMenuItem(item);
					return;
				}
			}
		}

		/// <summary>
		/// A key for the menu bar that has the keyboard: Left and Right choose the item, Down or
		/// Enter opens (or clicks) it, Escape leaves the menu bar, and a letter runs the item with
		/// that mnemonic.
		/// </summary>
		internal void ProcessKeyDown(KeyEventArgs e)
		{
			PopupItem open = itemContainer.ExpandedItem() as PopupItem;
			if (open != null && open.PopupControl != null)
			{
				// A menu is open: Escape closes it, Left and Right open the next menu, other keys
				// go to the menu.
				if (e.KeyCode == Keys.Escape)
					open.Expanded = false;
				else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
				{
					open.Expanded = false;
					m_MenuFocusIndex = itemContainer.SubItems.IndexOf(open);
					MoveMenuFocus(e.KeyCode == Keys.Right ? 1 : -1);
					BaseItem next = itemContainer.SubItems[m_MenuFocusIndex];
					if (next is PopupItem && next.SubItems.Count > 0)
						next.Expanded = true;
				}
				else
					open.InternalKeyDown(e);
				return;
			}
			BaseItem focused = m_MenuFocusIndex >= 0 && m_MenuFocusIndex < itemContainer.SubItems.Count ? itemContainer.SubItems[m_MenuFocusIndex] : null;
			switch (e.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
					MoveMenuFocus(e.KeyCode == Keys.Right ? 1 : -1);
					break;
				case Keys.Down:
				case Keys.Enter:
					if (focused is PopupItem && focused.SubItems.Count > 0)
						focused.Expanded = true;
					else if (focused != null && e.KeyCode == Keys.Enter)
					{
						ReleaseFocus();
						focused.RaiseClick();
					}
					break;
				case Keys.Escape:
					ReleaseFocus();
					break;
				default:
					itemContainer.ProcessMnemonic(e.KeyValue);
					break;
			}
		}

		internal void RelayMouseHover()
		{
			Point p = PointToClient(Control.MousePosition);
			if (ClientRectangle.Contains(p))
				OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
		}

		internal void RouteMouseHover()
		{
			RelayMouseHover();
		}

		private void OnSystemButtonStateChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void OnSystemButtonSelectedChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void OnSystemButtonWrappedChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void OnSystemButtonOpenChanged(object sender, EventArgs e)
		{
			Invalidate();
		}
		#endregion

		#region Layout saving and design time
		/// <summary>
		/// Writes the bar's layout without its items.
		/// </summary>
		internal void SaveCustomize(XmlElement element)
		{
			ReSerialize(element, true);
		}

		/// <summary>
		/// Writes the bar's layout with its items.
		/// </summary>
		internal void SaveDefinition(XmlElement element)
		{
			ReSerialize(element, false);
		}

		internal void SetDesignMode(bool designMode)
		{
			m_DesignTime = designMode;
		}

		private bool IsPopupInDesigner()
		{
			return m_DesignTime;
		}

		private System.ComponentModel.ISite GetTopLevelDesignerHost()
		{
			for (Control c = this; c != null; c = c.Parent)
				if (c.Site != null && c.Site.DesignMode)
					return c.Site;
			return null;
		}
		#endregion

		#region ICustomSerialization
		bool ICustomSerialization.HasSerializeItemHandlers
		{
			get { return serializeItemWriteHandler != null || owner is ICustomSerialization && owner != this && ((ICustomSerialization)owner).HasSerializeItemHandlers; }
		}

		bool ICustomSerialization.HasDeserializeItemHandlers
		{
			get { return serializeItemReadHandler != null || owner is ICustomSerialization && owner != this && ((ICustomSerialization)owner).HasDeserializeItemHandlers; }
		}

		void ICustomSerialization.InvokeSerializeItem(SerializeItemEventArgs e)
		{
			if (serializeItemWriteHandler != null)
				serializeItemWriteHandler(this, e);
			if (owner is ICustomSerialization && owner != this)
				((ICustomSerialization)owner).InvokeSerializeItem(e);
		}

		void ICustomSerialization.InvokeDeserializeItem(SerializeItemEventArgs e)
		{
			if (serializeItemReadHandler != null)
				serializeItemReadHandler(this, e);
			if (owner is ICustomSerialization && owner != this)
				((ICustomSerialization)owner).InvokeDeserializeItem(e);
		}
		#endregion
	}
}
