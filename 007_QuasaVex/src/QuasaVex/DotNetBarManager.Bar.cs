using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace QuasaVex
{
	/// <summary>
	/// The parts of the manager its other files call: the bars and items it holds, hooking its
	/// form, docking dragged bars, raising the bar events and saving and loading the layout.
	/// </summary>
	public partial class DotNetBarManager
	{
		private ArrayList m_WereVisible = new ArrayList();
		private bool m_ShowResetButton, m_ShowShortcutKeysInToolTips, m_ShowFullMenusOnHover = true, m_AlwaysShowFullMenus;
		private bool m_IsDisposed;

		static DotNetBarManager()
		{
			sharedRegistry = new Hashtable();
		}

		// Other names the files use for declared fields.
		private string licenseKey
		{
			get { return cachedText; }
			set { cachedText = value; }
		}

		private AutoHidePanel trackedItem
		{
			get { return leftAutoHidePanel; }
			set { leftAutoHidePanel = value; }
		}

		/// <summary>
		/// The bars the manager owns.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Bars Bars
		{
			get { return bars; }
		}

		/// <summary>
		/// The items the customize dialog offers.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Items Items
		{
			get { return itemDictionary; }
		}

		/// <summary>
		/// The colours of the bars whose own scheme leaves them to the manager.
		/// </summary>
		[Browsable(false)]
		public ColorScheme ColorScheme
		{
			get { return colorScheme; }
		}

		[Browsable(false)]
		public bool IsDisposed
		{
			get { return m_IsDisposed; }
		}

		/// <summary>
		/// True while the manager loads a layout; bars do not lay out meanwhile.
		/// </summary>
		internal bool SuspendLayout
		{
			get { return isLayoutSuspended; }
		}

		/// <summary>
		/// The smallest client area the form keeps free of docked bars.
		/// </summary>
		internal Size MinimumClientSize
		{
			get { return new Size(32, 32); }
		}

		internal void OnBarAdded(Bar bar)
		{
			bar.Owner = this;
			((IOwner)this).AddShortcutsFromItem(bar.ItemsContainer);
			if (bar.DockSide != eDockSide.None && bar.DockSide != eDockSide.Floating && bar.Parent == null)
			{
				DockSite site = GetDockSite(bar.DockSide, bar.LayoutType);
				if (site != null)
				{
					if (site.DocumentDockContainer != null)
						site.GetDocumentUIManager().Dock(null, bar, eDockSide.None);
					else
						site.AddBar(bar);
				}
			}
		}

		internal void OnBarRemoved(Bar bar)
		{
			((IOwner)this).RemoveShortcutsFromItem(bar.ItemsContainer);
			if (bar.Parent is DockSite)
				((DockSite)bar.Parent).RemoveBar(bar);
		}

		/// <summary>
		/// The site bars of the given side dock into: toolbars into the toolbar sites when there
		/// are any, dock windows into the edge sites.
		/// </summary>
		internal DockSite GetDockSite(eDockSide side, eLayoutType layout)
		{
			bool toolbar = layout != eLayoutType.DockContainer;
			switch (side)
			{
				case eDockSide.Top: return toolbar && documentDockSite != null ? documentDockSite : topDockSite;
				case eDockSide.Bottom: return toolbar && contentDockSite != null ? contentDockSite : bottomDockSite;
				case eDockSide.Left: return toolbar && floatLeftDockSite != null ? floatLeftDockSite : leftDockSite;
				case eDockSide.Right: return toolbar && floatRightDockSite != null ? floatRightDockSite : rightDockSite;
				case eDockSide.Document: return fillDockSite;
			}
			return null;
		}

		/// <summary>
		/// The bar that is the form's menu bar, or null.
		/// </summary>
		internal Bar GetMenuBar()
		{
			foreach (Bar bar in bars)
				if (bar.MenuBar && !bar.IsDisposed)
					return bar;
			return null;
		}

		/// <summary>
		/// The bar that has the keyboard focus (or a menu bar with an open menu), or null.
		/// </summary>
		internal Bar GetFocusedBar()
		{
			foreach (Bar bar in bars)
				if (!bar.IsDisposed && (bar.Focused || bar.IsMenuFocused() || bar.MenuBar && bar.ItemsContainer.ExpandedItem() != null))
					return bar;
			return null;
		}

		private void HookParentForm()
		{
			if (hostForm == null || this.DesignMode)
				return;
			AttachOwner(this, hostForm);
			Registration.OwnerHookManager.RegisterHookOwner(this);
			customizeEnabled = true;
			hookEnabled = true;
		}

		private void UnhookParentForm()
		{
			if (hostForm == null)
				return;
			DetachOwner(this, hostForm);
			Registration.OwnerHookManager.UnregisterHookOwner(this);
			customizeEnabled = false;
			hookEnabled = false;
		}

		private void HookParentUserControl()
		{
			if (focusedControl != null && hostForm == null)
			{
				Form form = focusedControl.FindForm();
				if (form != null)
					ParentForm = form;
			}
		}

		/// <summary>
		/// Keeps the edge dock sites nearest the form's edges, before the other docked controls.
		/// </summary>
		private void SetupDockSites()
		{
			DockSite[] sites = new DockSite[] { topDockSite, bottomDockSite, leftDockSite, rightDockSite };
			foreach (DockSite site in sites)
			{
				if (site != null && site.Parent != null)
					site.Parent.Controls.SetChildIndex(site, site.Parent.Controls.Count - 1);
			}
			if (hostForm == null && topDockSite != null && topDockSite.Parent != null)
			{
				Form form = topDockSite.Parent.FindForm();
				if (form != null && !this.DesignMode)
					ParentForm = form;
			}
		}

		private void SetupUserControl()
		{
			if (topDockSite != null && topDockSite.Parent is UserControl)
				ParentUserControl = topDockSite.Parent;
		}

		private void DockSiteParentChanged(object sender, EventArgs e)
		{
			DockSite site = sender as DockSite;
			if (site == null || site.Parent == null)
				return;
			site.ParentChanged -= new EventHandler(DockSiteParentChanged);
			if (site.Parent is UserControl)
				SetupUserControl();
			SetupDockSites();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !m_IsDisposed)
			{
				UnhookParentForm();
				DisposeAutoHidePanels();
				if (contextMenuHook != null)
				{
					contextMenuHook.Dispose();
					contextMenuHook = null;
				}
			}
			m_IsDisposed = true;
			base.Dispose(disposing);
		}

		#region Layout
		/// <summary>
		/// The bars' layout: every bar with its side, state and items, as XML.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LayoutDefinition
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				DotNetBarStreamer.Save(this, doc);
				return doc.OuterXml;
			}
			set
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(value);
				DotNetBarStreamer.Load(this, doc);
			}
		}

		/// <summary>
		/// Saves the bars' layout to an XML file.
		/// </summary>
		public void SaveLayout(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			DotNetBarStreamer.Save(this, doc);
			doc.Save(fileName);
		}

		/// <summary>
		/// Loads bars saved with SaveLayout, replacing the bars of the same name.
		/// </summary>
		public void LoadLayout(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			DotNetBarStreamer.Load(this, doc);
		}

		internal void BeginLoadLayout()
		{
			isLayoutSuspended = true;
		}

		internal void EndLoadLayout()
		{
			isLayoutSuspended = false;
			foreach (DockSite site in new DockSite[] { topDockSite, bottomDockSite, leftDockSite, rightDockSite, fillDockSite, documentDockSite, contentDockSite, floatLeftDockSite, floatRightDockSite })
				if (site != null)
					site.RecalcLayout();
			if (definitionLoadedHandler != null)
				definitionLoadedHandler(this, EventArgs.Empty);
		}
		#endregion

		#region IOwner
		bool IOwner.DesignMode
		{
			get { return this.DesignMode; }
		}

		Form IOwner.ActiveMdiChild
		{
			get { return hostForm != null ? hostForm.ActiveMdiChild : null; }
		}

		MdiClient IOwner.GetMdiClient(Form MdiForm)
		{
			return Drawing.GradientBrushFactory.GetMdiClient(MdiForm);
		}

		/// <summary>
		/// Registers the shortcuts of an item and its sub-items: each shortcut has a bucket of the
		/// items it runs, by item id.
		/// </summary>
		void IOwner.AddShortcutsFromItem(BaseItem objItem)
		{
			foreach (eShortcut s in objItem.Shortcuts)
			{
				Shortcuts.ShortcutBucket bucket = itemLookup[s] as Shortcuts.ShortcutBucket;
				if (bucket == null)
				{
					bucket = new Shortcuts.ShortcutBucket(s);
					itemLookup[s] = bucket;
				}
				bucket.Items[objItem.Id] = objItem;
			}
			foreach (BaseItem sub in objItem.SubItems)
				((IOwner)this).AddShortcutsFromItem(sub);
		}

		void IOwner.RemoveShortcutsFromItem(BaseItem objItem)
		{
			foreach (eShortcut s in objItem.Shortcuts)
			{
				Shortcuts.ShortcutBucket bucket = itemLookup[s] as Shortcuts.ShortcutBucket;
				if (bucket == null)
					continue;
				bucket.Items.Remove(objItem.Id);
				if (bucket.Items.Count == 0)
					itemLookup.Remove(s);
			}
			foreach (BaseItem sub in objItem.SubItems)
				((IOwner)this).RemoveShortcutsFromItem(sub);
		}

		/// <summary>
		/// The images of the items of all bars.
		/// </summary>
		[DefaultValue(null), Category("Data")]
		public ImageList Images
		{
			get { return smallImages; }
			set { smallImages = value; }
		}

		void IOwner.InvokeUserCustomize(object sender, EventArgs e)
		{
			if (customizeOpenHandler != null)
				customizeOpenHandler(sender, e);
		}

		void IOwner.InvokeEndUserCustomize(object sender, EndUserCustomizeEventArgs e)
		{
			if (endUserCustomizeHandler != null)
				endUserCustomizeHandler(sender, e);
		}

		bool IOwner.ShowResetButton
		{
			get { return m_ShowResetButton; }
			set { m_ShowResetButton = value; }
		}

		bool IOwner.ShowShortcutKeysInToolTips
		{
			get { return m_ShowShortcutKeysInToolTips; }
			set { m_ShowShortcutKeysInToolTips = value; }
		}

		/// <summary>
		/// The application became active: floating bars show again.
		/// </summary>
		void IOwner.OnApplicationActivate()
		{
			foreach (Bar bar in bars)
			{
				if (m_WereVisible.Contains(bar) && bar.BarState == eBarState.Floating)
					bar.Visible = true;
			}
			m_WereVisible.Clear();
		}

		/// <summary>
		/// The application became inactive: popups close and floating bars that hide while the
		/// application is inactive hide.
		/// </summary>
		void IOwner.OnApplicationDeactivate()
		{
			((IOwnerMenuSupport)this).ClosePopups();
			foreach (Bar bar in bars)
			{
				if (bar.BarState == eBarState.Floating && bar.HideFloatingInactive && bar.Visible)
				{
					m_WereVisible.Add(bar);
					bar.Visible = false;
				}
			}
		}
		#endregion

		#region IOwnerMenuSupport
		ePopupAnimation IOwnerMenuSupport.PopupAnimation
		{
			get { return popupAnimation; }
			set { popupAnimation = value; }
		}

		eMenuDropShadow IOwnerMenuSupport.MenuDropShadow
		{
			get { return menuShadowStyle; }
			set { menuShadowStyle = value; }
		}

		bool IOwnerMenuSupport.ShowFullMenusOnHover
		{
			get { return m_ShowFullMenusOnHover; }
			set { m_ShowFullMenusOnHover = value; }
		}

		bool IOwnerMenuSupport.AlwaysShowFullMenus
		{
			get { return m_AlwaysShowFullMenus; }
			set { m_AlwaysShowFullMenus = value; }
		}

		bool IOwnerMenuSupport.ShowPopupShadow
		{
			get { return menuShadowStyle == eMenuDropShadow.Show || menuShadowStyle == eMenuDropShadow.System && SystemInformation.IsDropShadowEnabled; }
		}

		bool IOwnerMenuSupport.AlphaBlendShadow
		{
			get { return isMenuShadowed; }
			set { isMenuShadowed = value; }
		}
		#endregion

		#region IOwnerBarSupport
		/// <summary>
		/// Where a bar dragged to the given screen point docks: the edge site the point is over
		/// (or within a few pixels of, for an empty site), or a dock container bar whose caption
		/// it is over (docking as a tab); no site means the bar floats.
		/// </summary>
		DockSiteInfo IOwnerBarSupport.GetDockInfo(Bar bar, int x, int y)
		{
			DockSiteInfo info = new DockSiteInfo();
			info.InsertPosition = -10;
			info.DockSiteZOrderIndex = -1;
			Point p = new Point(x, y);
			if (bar.LayoutType == eLayoutType.DockContainer)
			{
				foreach (Bar other in bars)
				{
					if (other == bar || other.LayoutType != eLayoutType.DockContainer || other.BarState != eBarState.Docked || !other.Visible || other.Parent == null)
						continue;
					Rectangle caption = other.RectangleToScreen(new Rectangle(0, 0, other.Width, Math.Min(other.Height, 20)));
					if (caption.Contains(p))
					{
						info.TabDockContainer = other;
						info.objDockSite = other.Parent as DockSite;
						return info;
					}
				}
			}
			foreach (eDockSide side in new eDockSide[] { eDockSide.Top, eDockSide.Bottom, eDockSide.Left, eDockSide.Right })
			{
				DockSite site = GetDockSite(side, bar.LayoutType);
				if (site == null || site.Parent == null || !site.Visible)
					continue;
				Rectangle r = site.Parent.RectangleToScreen(site.Bounds);
				const int margin = 8;
				switch (side)
				{
					case eDockSide.Top: r.Height = Math.Max(r.Height, 0) + margin; break;
					case eDockSide.Bottom: r.Y -= margin; r.Height += margin; break;
					case eDockSide.Left: r.Width += margin; break;
					case eDockSide.Right: r.X -= margin; r.Width += margin; break;
				}
				if (r.Contains(p))
				{
					info.objDockSite = site;
					info.DockSide = site.Dock;
					info.DockLine = GetDockLine(site, site.PointToClient(p));
					info.UseOutline = bar.LayoutType == eLayoutType.DockContainer;
					return info;
				}
			}
			return info;
		}

		/// <summary>
		/// The line of a site under a point of its client area; one past the last line when the
		/// point is beyond the bars.
		/// </summary>
		private int GetDockLine(DockSite site, Point p)
		{
			int line = 0;
			foreach (Control c in site.Controls)
			{
				Bar b = c as Bar;
				if (b == null || !b.Visible)
					continue;
				if (b.Bounds.Contains(p) || (site.Dock == DockStyle.Top || site.Dock == DockStyle.Bottom ? p.Y >= b.Top && p.Y < b.Bottom : p.X >= b.Left && p.X < b.Right))
					return b.DockLine;
				line = Math.Max(line, b.DockLine + 1);
			}
			return line;
		}

		void IOwnerBarSupport.InvokeBarUndock(Bar bar, EventArgs e)
		{
			if (barUndockHandler != null)
				barUndockHandler(bar, e);
		}

		void IOwnerBarSupport.InvokeAutoHideDisplay(Bar bar, AutoHideDisplayEventArgs e)
		{
			if (autoHideDisplayHandler != null)
				autoHideDisplayHandler(bar, e);
		}

		internal void InvokeAutoHideChanged(Bar bar)
		{
			if (autoHideChangedHandler != null)
				autoHideChangedHandler(bar, EventArgs.Empty);
		}

		ArrayList IOwnerBarSupport.WereVisible
		{
			get { return m_WereVisible; }
		}
		#endregion

		#region IOwnerLocalize, ICustomSerialization
		void IOwnerLocalize.InvokeLocalizeString(LocalizeEventArgs e)
		{
			if (localizeStringHandler != null)
				localizeStringHandler(this, e);
		}

		bool ICustomSerialization.HasSerializeItemHandlers
		{
			get { return serializeItemHandler != null; }
		}

		bool ICustomSerialization.HasDeserializeItemHandlers
		{
			get { return deserializeItemHandler != null; }
		}

		void ICustomSerialization.InvokeSerializeItem(SerializeItemEventArgs e)
		{
			if (serializeItemHandler != null)
				serializeItemHandler(this, e);
		}

		void ICustomSerialization.InvokeDeserializeItem(SerializeItemEventArgs e)
		{
			if (deserializeItemHandler != null)
				deserializeItemHandler(this, e);
		}
		#endregion
	}
}
