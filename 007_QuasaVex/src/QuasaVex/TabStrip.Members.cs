using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The TabStrip's properties, selection, tab bookkeeping, scrolling and mouse handling.
	/// </summary>
	public partial class TabStrip
	{
		private Image closeButtonNormalImage = null;
		private Image closeButtonHotImage = null;
		private bool scrollAutoRepeat = false;
		private int scrollRepeatInterval = 300;
		private bool themeAware = false;

		static TabStrip()
		{
			// The close button is 11 pixels square, as TabItemRenderer draws it.
			DefaultTabSize = new Size(11, 11);
		}

		#region Properties
		/// <summary>Gets the tabs of the strip.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TabsCollection Tabs
		{
			get { return tabs; }
		}

		/// <summary>Gets the number of tabs.</summary>
		[Browsable(false)]
		public int TabCount
		{
			get { return tabs.Count; }
		}

		/// <summary>
		/// Gets or sets the selected tab. A change raises SelectedTabChanging, which can cancel it,
		/// then BeforeTabDisplay (sent by the new tab) and SelectedTabChanged.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TabItem SelectedTab
		{
			get { return hotTab; }
			set
			{
				if (value == hotTab || (value != null && !tabs.Contains(value)))
					return;
				TabStripTabChangingEventArgs changing = new TabStripTabChangingEventArgs(hotTab, value);
				if (selectedTabChangingHandler != null)
					selectedTabChangingHandler(this, changing);
				if (changing.Cancel)
					return;
				if (value != null && beforeTabDisplayHandler != null)
					beforeTabDisplayHandler(value, EventArgs.Empty);
				TabItem old = hotTab;
				hotTab = value;
				drawsBackground = true;
				EnsureVisible(value);
				Invalidate();
				if (selectedTabChangedHandler != null)
					selectedTabChangedHandler(this, new TabStripTabChangedEventArgs(old, value));
			}
		}

		/// <summary>Gets or sets the index of the selected tab; -1 when none is selected.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedTabIndex
		{
			get { return hotTab == null ? -1 : tabs.IndexOf(hotTab); }
			set { SelectedTab = value < 0 || value >= tabs.Count ? null : tabs[value]; }
		}

		/// <summary>Gets or sets the look of the strip; setting it applies the style's colours.</summary>
		[Category("Appearance"), DefaultValue(eTabStripStyle.Flat)]
		public eTabStripStyle Style
		{
			get { return tabStyle; }
			set
			{
				tabStyle = value;
				colorScheme.ApplyStyle(value);
				ResetCachedHeight();
				OnTabLayoutChanged();
			}
		}

		/// <summary>Gets or sets the side the tabs sit on.</summary>
		[Category("Appearance"), DefaultValue(eTabStripAlignment.Bottom)]
		public eTabStripAlignment TabAlignment
		{
			get { return alignment; }
			set
			{
				alignment = value;
				ResetCachedHeight();
				OnTabLayoutChanged();
			}
		}

		/// <summary>Gets or sets the colours of the strip.</summary>
		[Category("Appearance")]
		public TabColorScheme ColorScheme
		{
			get { return colorScheme; }
			set
			{
				if (value == null)
					return;
				colorScheme.ColorChanged -= new EventHandler(OnColorSchemeChanged);
				colorScheme = value;
				colorScheme.ColorChanged += new EventHandler(OnColorSchemeChanged);
				Invalidate();
			}
		}

		/// <summary>Gets or sets how tabs are laid out when they do not fit.</summary>
		[Category("Behavior"), DefaultValue(eTabLayoutType.FitContainer)]
		public eTabLayoutType TabLayoutType
		{
			get { return layoutType; }
			set
			{
				layoutType = value;
				layoutPass = 0;
				ResetCachedHeight();
				OnTabLayoutChanged();
			}
		}

		/// <summary>Gets or sets whether each tab shows a close button.</summary>
		[Category("Behavior"), DefaultValue(false)]
		public bool CloseButtonOnTabsVisible
		{
			get { return closeButtonsEnabled; }
			set
			{
				closeButtonsEnabled = value;
				OnTabLayoutChanged();
			}
		}

		/// <summary>Gets or sets whether the scroll buttons include a close button for the selected tab.</summary>
		[Category("Behavior"), DefaultValue(false)]
		public bool CloseButtonVisible
		{
			get { return !closeButtonHidden; }
			set
			{
				closeButtonHidden = !value;
				OnTabLayoutChanged();
			}
		}

		/// <summary>Gets or sets the end of a tab its close button sits at.</summary>
		[Category("Appearance"), DefaultValue(eTabCloseButtonPosition.Left)]
		public eTabCloseButtonPosition CloseButtonPosition
		{
			get { return closeButtonPosition; }
			set
			{
				closeButtonPosition = value;
				Invalidate();
			}
		}

		/// <summary>Gets or sets the image of the tabs' close button; null draws the default button.</summary>
		[Category("Appearance"), DefaultValue(null)]
		public Image TabCloseButtonNormal
		{
			get { return closeButtonNormalImage; }
			set
			{
				closeButtonNormalImage = value;
				Invalidate();
			}
		}

		/// <summary>Gets or sets the image of the tabs' close button under the mouse.</summary>
		[Category("Appearance"), DefaultValue(null)]
		public Image TabCloseButtonHot
		{
			get { return closeButtonHotImage; }
			set
			{
				closeButtonHotImage = value;
				Invalidate();
			}
		}

		/// <summary>Gets or sets whether only the selected tab shows its text.</summary>
		[Category("Appearance"), DefaultValue(false)]
		public bool DisplaySelectedTextOnly
		{
			get { return hideUnselectedText; }
			set
			{
				hideUnselectedText = value;
				OnTabLayoutChanged();
			}
		}

		/// <summary>Gets or sets the font of the selected tab; null uses Font.</summary>
		[Category("Appearance"), DefaultValue(null)]
		public Font SelectedTabFont
		{
			get { return selectedFont; }
			set
			{
				selectedFont = value;
				ResetCachedHeight();
				OnTabLayoutChanged();
			}
		}

		/// <summary>Gets or sets whether the focused strip marks the selected tab with a focus rectangle.</summary>
		[Category("Appearance"), DefaultValue(true)]
		public bool ShowFocusRectangle
		{
			get { return showFocusRect; }
			set
			{
				showFocusRect = value;
				Invalidate();
			}
		}

		/// <summary>Gets or sets a fixed size for every tab; a zero width or height is measured.</summary>
		[Category("Appearance")]
		public Size FixedTabSize
		{
			get { return tabSize; }
			set
			{
				tabSize = value;
				ResetCachedHeight();
				OnTabLayoutChanged();
			}
		}

		/// <summary>Gets or sets whether tabs can be dragged to another position.</summary>
		[Category("Behavior"), DefaultValue(true)]
		public bool CanReorderTabs
		{
			get { return allowReorder; }
			set { allowReorder = value; }
		}

		/// <summary>Gets or sets whether holding a scroll button keeps scrolling.</summary>
		[Category("Behavior"), DefaultValue(false)]
		public bool TabScrollAutoRepeat
		{
			get { return scrollAutoRepeat; }
			set { scrollAutoRepeat = value; }
		}

		/// <summary>Gets or sets the time in milliseconds between scrolls while a scroll button is held.</summary>
		[Category("Behavior"), DefaultValue(300)]
		public int TabScrollRepeatInterval
		{
			get { return scrollRepeatInterval; }
			set { scrollRepeatInterval = value; }
		}

		/// <summary>Gets or sets whether the tabs are drawn by the visual theme when one is active.</summary>
		[Category("Appearance"), DefaultValue(false)]
		public bool ThemeAware
		{
			get { return themeAware; }
			set
			{
				themeAware = value;
				ResetCachedHeight();
				OnTabLayoutChanged();
			}
		}
		#endregion

		#region Layout rules
		/// <summary>Whether the tabs are drawn by the visual theme.</summary>
		private bool IsWinXP()
		{
			return themeAware && ThemeSettings.ThemeRenderer.ThemesActive;
		}

		/// <summary>Whether the layout type shows the scroll buttons.</summary>
		private bool IsNavigationBoxVisible()
		{
			return showNavigation && (layoutType == eTabLayoutType.FixedWithNavigationBox || layoutType == eTabLayoutType.MultilineWithNavigationBox);
		}

		private bool IsMultiline()
		{
			return layoutType == eTabLayoutType.MultilineNoNavigationBox || layoutType == eTabLayoutType.MultilineWithNavigationBox;
		}

		/// <summary>
		/// Several rows add their heights to the cached height, so the height of one tab is
		/// measured afresh.
		/// </summary>
		private bool IsHeightUncached()
		{
			return IsMultiline();
		}

		/// <summary>Themed tabs need one more pixel for the theme's border.</summary>
		private bool AddsExtraHeight()
		{
			return IsWinXP();
		}

		/// <summary>Single-line shrinking is done by the classic layout only.</summary>
		private bool UseCustomLayout()
		{
			return layoutType == eTabLayoutType.SingleLine;
		}

		private void DefaultRenderTabStrip()
		{
			if (renderer == null)
				renderer = new Rendering2.TabRenderer(this);
		}

		/// <summary>
		/// Gives the colours of a tab for its state: selected, under the mouse or normal. A tab's
		/// own background colours replace the scheme's.
		/// </summary>
		internal TabColors GetTabColors(TabItem tab)
		{
			TabColors c = new TabColors();
			TabColorScheme s = colorScheme;
			if (tab == hotTab)
			{
				c.BackColor = s.TabItemSelectedBackground;
				c.BackColor2 = s.TabItemSelectedBackground2;
				c.BackColorGradientAngle = s.TabItemSelectedBackgroundGradientAngle;
				c.BorderColor = s.TabItemSelectedBorder;
				c.LightBorderColor = s.TabItemSelectedBorderLight;
				c.DarkBorderColor = s.TabItemSelectedBorderDark;
				c.TextColor = s.TabItemSelectedText;
			}
			else if (tab.MouseOver && !s.TabItemHotBackground.IsEmpty)
			{
				c.BackColor = s.TabItemHotBackground;
				c.BackColor2 = s.TabItemHotBackground2;
				c.BackColorGradientAngle = s.TabItemHotBackgroundGradientAngle;
				c.BorderColor = s.TabItemHotBorder;
				c.LightBorderColor = s.TabItemBorderLight;
				c.DarkBorderColor = s.TabItemBorderDark;
				c.TextColor = s.TabItemHotText;
			}
			else
			{
				c.BackColor = s.TabItemBackground;
				c.BackColor2 = s.TabItemBackground2;
				c.BackColorGradientAngle = s.TabItemBackgroundGradientAngle;
				c.BorderColor = s.TabItemBorder;
				c.LightBorderColor = s.TabItemBorderLight;
				c.DarkBorderColor = s.TabItemBorderDark;
				c.TextColor = s.TabItemText;
			}
			if (!tab.BackColor.IsEmpty)
			{
				c.BackColor = tab.BackColor;
				c.BackColor2 = tab.BackColor2;
			}
			if (c.TextColor.IsEmpty)
				c.TextColor = ForeColor;
			return c;
		}

		/// <summary>
		/// Called after the content layout: sets the scroll buttons from where the content ends.
		/// </summary>
		private void UpdateLayoutBounds(Rectangle bounds, Rectangle content)
		{
			if (!IsNavigationBoxVisible())
				return;
			bool vertical = alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right;
			int size = navigationBox.ButtonAreaSize;
			bool overflow = vertical ? content.Bottom > bounds.Bottom - size : content.Right > bounds.Right - size;
			navigationBox.SetPreviousButtonEnabled(layoutPass != 0);
			navigationBox.SetNextButtonEnabled(overflow);
			navigationBox.ScrollingEnabled = !allowScroll || overflow || layoutPass != 0;
			if (vertical)
				navigationBox.ScrollArea = new Rectangle(bounds.X, ClientRectangle.Bottom - size - 3, bounds.Width, size);
			else if (IsRightToLeft())
				navigationBox.ScrollArea = new Rectangle(ClientRectangle.Left, bounds.Y, size + 2, bounds.Height);
			else
				navigationBox.ScrollArea = new Rectangle(ClientRectangle.Right - size - 2, bounds.Y, size + 2, bounds.Height);
		}

		/// <summary>
		/// Called after every layout: keeps the scroll buttons in step with the layout type and
		/// the close button setting.
		/// </summary>
		private void UpdateNavigationBox()
		{
			navigationBox.SetCloseButtonVisible(!closeButtonHidden);
			if (!IsNavigationBoxVisible())
			{
				navigationBox.ScrollingEnabled = false;
				navigationBox.ScrollArea = Rectangle.Empty;
			}
		}

		/// <summary>Lays out again on the next paint.</summary>
		internal void OnTabLayoutChanged()
		{
			drawsBackground = true;
			Invalidate();
		}
		#endregion

		#region Tabs
		internal void OnTabAdded(TabItem tab)
		{
			ResetCachedHeight();
			OnTabLayoutChanged();
			if (tabItemOpenHandler != null)
				tabItemOpenHandler(tab, EventArgs.Empty);
			if (hotTab == null)
				SelectedTab = tab;
			if (contentChangedHandler != null)
				contentChangedHandler(this, EventArgs.Empty);
		}

		internal void OnTabRemoved(TabItem tab, int index)
		{
			if (tab == hotTab)
			{
				SelectedTab = tabs.Count == 0 ? null : tabs[Math.Min(index, tabs.Count - 1)];
				if (hotTab == tab)
					hotTab = null;
			}
			if (closeButtonTab == tab)
				closeButtonTab = null;
			ResetCachedHeight();
			OnTabLayoutChanged();
			if (tabRemovedHandler != null)
				tabRemovedHandler(tab, EventArgs.Empty);
			if (contentChangedHandler != null)
				contentChangedHandler(this, EventArgs.Empty);
		}

		internal void OnTabsCleared()
		{
			hotTab = null;
			closeButtonTab = null;
			pressedTab = null;
			layoutPass = 0;
			ResetCachedHeight();
			OnTabLayoutChanged();
			if (tabsClearedHandler != null)
				tabsClearedHandler(this, EventArgs.Empty);
			if (contentChangedHandler != null)
				contentChangedHandler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Moves a tab to another position and raises TabMoved.
		/// </summary>
		public void MoveTab(TabItem tab, int newIndex)
		{
			int oldIndex = tabs.IndexOf(tab);
			if (oldIndex < 0 || newIndex < 0 || newIndex >= tabs.Count || oldIndex == newIndex)
				return;
			tabs.Move(tab, newIndex);
			OnTabLayoutChanged();
			if (tabMovedHandler != null)
				tabMovedHandler(this, new TabStripTabMovedEventArgs(tab, oldIndex, newIndex));
		}

		/// <summary>
		/// Raises TabItemClose for the tab and removes it unless a handler cancels.
		/// </summary>
		public void CloseTab(TabItem tab)
		{
			if (tab == null || !tabs.Contains(tab))
				return;
			TabStripActionEventArgs e = new TabStripActionEventArgs(tab);
			if (tabItemCloseHandler != null)
				tabItemCloseHandler(this, e);
			if (!e.Cancel)
				tabs.Remove(tab);
		}

		/// <summary>Returns the visible tab at the point, or null.</summary>
		public TabItem HitTest(Point p)
		{
			foreach (TabItem tab in tabs)
			{
				if (tab.Visible && tab.DisplayRectangle.Contains(p))
					return tab;
			}
			return null;
		}
		#endregion

		#region Scrolling
		/// <summary>
		/// Scrolls the tabs so that the tab is wholly inside the tab area.
		/// </summary>
		public void EnsureVisible(TabItem tab)
		{
			if (tab == null || !tab.Visible || !IsNavigationBoxVisible() || IsMultiline() || !IsHandleCreated)
				return;
			if (drawsBackground)
				RecalcSize();
			Rectangle area = AdjustDisplayRectangle(DisplayRectangle, true, false);
			Rectangle r = tab.DisplayRectangle;
			bool vertical = alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right;
			int start = vertical ? r.Y - area.Y : r.X - area.X;
			int end = vertical ? r.Bottom - area.Bottom : r.Right - area.Right;
			int offset = layoutPass;
			if (start < 0)
				offset += start;
			else if (end > 0)
				offset += Math.Min(end, start);
			ScrollTo(offset);
		}

		/// <summary>
		/// Sets the scroll offset of the tabs and lays them out again.
		/// </summary>
		private void ScrollTo(int offset)
		{
			if (offset < 0)
				offset = 0;
			if (offset == layoutPass)
				return;
			layoutPass = offset;
			RecalcSize();
			Invalidate();
		}

		/// <summary>
		/// The distances of the visible tabs' starts from the first one's, along the strip.
		/// </summary>
		private int[] GetTabOffsets()
		{
			bool vertical = alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right;
			TabItem first = FindFirstVisibleTab();
			System.Collections.Generic.List<int> offsets = new System.Collections.Generic.List<int>();
			if (first == null)
				return offsets.ToArray();
			foreach (TabItem tab in tabs)
			{
				if (tab.Visible)
					offsets.Add(vertical ? tab.DisplayRectangle.Y - first.DisplayRectangle.Y : tab.DisplayRectangle.X - first.DisplayRectangle.X);
			}
			return offsets.ToArray();
		}

		private void OnScrollNextClick(object sender, EventArgs e)
		{
			TabStripActionEventArgs a = new TabStripActionEventArgs(hotTab);
			if (navigateForwardHandler != null)
				navigateForwardHandler(this, a);
			if (a.Cancel || !navigationBox.IsNextButtonEnabled())
				return;
			foreach (int offset in GetTabOffsets())
			{
				if (offset > layoutPass)
				{
					ScrollTo(offset);
					return;
				}
			}
		}

		private void OnScrollPreviousClick(object sender, EventArgs e)
		{
			TabStripActionEventArgs a = new TabStripActionEventArgs(hotTab);
			if (navigateBackHandler != null)
				navigateBackHandler(this, a);
			if (a.Cancel)
				return;
			int previous = 0;
			foreach (int offset in GetTabOffsets())
			{
				if (offset >= layoutPass)
					break;
				previous = offset;
			}
			ScrollTo(previous);
		}

		private void OnScrollCloseClick(object sender, EventArgs e)
		{
			CloseTab(hotTab);
		}

		private void OnColorSchemeChanged(object sender, EventArgs e)
		{
			Invalidate();
		}
		#endregion

		#region Mouse
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			navigationBox.HandleMouseDown(e);
			if (e.Button != MouseButtons.Left || GetSystemBoxRectangle().Contains(e.X, e.Y))
				return;
			TabItem tab = HitTest(e.Location);
			if (tab == null)
				return;
			if (closeButtonsEnabled && tab.CloseButtonVisible && tab.CloseButtonBounds.Contains(e.X, e.Y))
			{
				tab.CloseButtonPressed = true;
				Invalidate();
				return;
			}
			SelectedTab = tab;
			pressedTab = tab;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			navigationBox.HandleMouseMove(e);
			TabItem tab = HitTest(e.Location);
			if (e.Button == MouseButtons.Left && allowReorder && pressedTab != null && tab != null && tab != pressedTab)
			{
				isDragging = true;
				MoveTab(pressedTab, tabs.IndexOf(tab));
				return;
			}
			bool overClose = tab != null && tab.CloseButtonBounds.Contains(e.X, e.Y);
			if (tab != closeButtonTab || (tab != null && tab.CloseButtonMouseOver != overClose))
			{
				SetMouseOver(tab);
				if (tab != null)
					tab.CloseButtonMouseOver = overClose;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			navigationBox.HandleMouseUp(e);
			pressedTab = null;
			isDragging = false;
			foreach (TabItem tab in tabs)
			{
				if (!tab.CloseButtonPressed)
					continue;
				tab.CloseButtonPressed = false;
				Invalidate();
				if (tab.CloseButtonBounds.Contains(e.X, e.Y))
					CloseTab(tab);
				break;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			navigationBox.HandleMouseLeave();
			if (closeButtonTab != null)
			{
				SetMouseOver(null);
				Invalidate();
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (IsNavigationBoxVisible() && navigationBox.ScrollingEnabled)
				navigationBox.HandleMouseWheel(e);
		}

		private void SetMouseOver(TabItem tab)
		{
			if (closeButtonTab != null)
			{
				closeButtonTab.MouseOver = false;
				closeButtonTab.CloseButtonMouseOver = false;
			}
			closeButtonTab = tab;
			if (tab != null)
				tab.MouseOver = true;
		}
		#endregion
	}
}
