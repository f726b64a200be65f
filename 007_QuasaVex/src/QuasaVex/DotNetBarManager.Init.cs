/*
 * Builds the manager component that binds a form to its bars, items, shortcuts and popups. Each
 * constructor resets the state fields and then calls InitializeComponents, which creates the
 * collections, joins the optional container and loads the shared colors on first use. Property
 * setters hook and unhook the host form, the user control and the global context menu bar. A
 * static registry maps each form to one OwnerWindow shared by several owners, tracked in separate
 * design and runtime lists. Internal On methods raise the events whose accessors store handlers in
 * private delegate fields.
 */
using System;
using System.Text;
using System.Timers;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Xml.Serialization;
namespace QuasaVex
{
	/// <summary>
	/// Represents root of DotNetBar visual user interface. 
	/// </summary>
	public partial class   DotNetBarManager: System.ComponentModel.Component, IOwnerMenuSupport, IOwner, System.ComponentModel.IExtenderProvider, IOwnerItemEvents, IOwnerLocalize, IOwnerBarSupport, ICustomSerialization, IOwnerAutoHideSupport, HostSupport.IBarLayoutSupport
	{
		#region Properties
        public event EndUserCustomizeEventHandler EndUserCustomize
        {
            add { endUserCustomizeHandler += value; }
            remove { endUserCustomizeHandler -= value; }
        }

		/// <summary>
		/// Gets the parent form for this control.
		/// </summary>
		[Category("Data"),Description("Gets or sets the form DotNetBarManager is attached to."),Browsable(true)]
		public System.Windows.Forms.Form ParentForm
		{
			get
			{
                return hostForm;
			}
			set
			{
                // The old form is unhooked while hostForm still refers to it. Only after that is
                // the field overwritten and HookParentForm called. HookParentForm runs even when
                // the new value is null.
                if (hostForm != null)
					UnhookParentForm();
                hostForm = value;
                HookParentForm();
			}
		}

		/// <summary>
		/// Indicates the root parent for all DotNetBar visual components. This property needs to be set only when DotNetBarManager is used
		/// on user control since form-level DotNetBarManager will automatically detect the Form as parent.
		/// </summary>
		[DefaultValue((string)null),Browsable(false)]
		public System.Windows.Forms.Control ParentUserControl
		{
			// This property is backed by focusedControl, the same field the constructors reset to
			// null. Setting it immediately runs HookParentUserControl for the new control.
			get {return focusedControl;}
			set
			{
				focusedControl=value;
				HookParentUserControl();
			}
		}

		#region UI Components Events


		/// <summary>
		/// Occurs on dockable bars when end-user attempts to close the individual DockContainerItem objects using system buttons on dock tab.
		/// </summary>
		[Description("Occurs on dockable bars when end-user attempts to close the individual DockContainerItem objects using system buttons on dock tab.")]
		public event DockTabClosingEventHandler DockTabClosing
		{
			add { dockTabClosingHandler += value; }
			remove { dockTabClosingHandler -= value; }
		}


		#endregion
		#region Data Serialization
		public event SerializeItemEventHandler SerializeItem
		{
			add { serializeItemHandler += value; }
			remove { serializeItemHandler -= value; }
		}
		public event SerializeItemEventHandler DeserializeItem
		{
			add { deserializeItemHandler += value; }
			remove { deserializeItemHandler -= value; }
		}
		#endregion
		/// <summary>
		/// Occurs when the text of the TextBoxItem item is changed.
		/// </summary>
		public event System.EventHandler TextBoxItemTextChanged
		{
			// Handlers for TextBoxItemTextChanged are kept in saveHandler, which
			// OnTextBoxItemTextChanged invokes with the TextBoxItem as sender.
			add { saveHandler += value; }
			remove { saveHandler -= value; }
		}

		/// <summary>
		/// Occurs when color is choosen from drop-down color picker or from Custom Colors dialog box.
		/// </summary>
		[Description("Occurs when color is choosen from drop-down color picker or from Custom Colors dialog box.")]
		public event System.EventHandler ColorPickerSelectedColorChanged
		{
			// Handlers for ColorPickerSelectedColorChanged are kept in loadHandler, which
			// OnColorPickerSelectedColorChanged invokes with the picker as sender.
			add { loadHandler += value; }
			remove { loadHandler -= value; }
		}

		/// <summary>
		/// Occurs when the checked state of ButtonItem item is changed.
		/// </summary>
		public event System.EventHandler ButtonCheckedChanged
		{
			// Handlers for ButtonCheckedChanged are kept in closeHandler.
			add { closeHandler += value; }
			remove { closeHandler -= value; }
		}
        #region Init

		[DefaultValue((string)null),Category("Data"),Description("Indicates Context menu bar associated with the DotNetBarManager which is used as part of Global Items feature.")]
		public ContextMenuBar GlobalContextMenuBar
		{
			get
			{
				return contextMenuBar;
			}
			set
			{
				// The previous bar's GlobalParentComponent link is cleared first, so only the
				// currently assigned bar points back at this manager. Assigning null simply
				// detaches the old bar.
				if(contextMenuBar!=null)
					contextMenuBar.GlobalParentComponent=null;
				contextMenuBar=value;
				if(contextMenuBar!=null)
					contextMenuBar.GlobalParentComponent=this;
			}
		}

		/// <summary>
		/// Initializes a new instance of the DotNetBarManager class.
		/// </summary>
		public DotNetBarManager():this(null)
		{
        }
		
		/// <summary>
		/// Initializes a new instance of the DotNetBarManager class.
		/// </summary>
		/// <param name="cont">IContainer the manager will join upon creation.</param>
		public DotNetBarManager(System.ComponentModel.IContainer cont)
		{
            // Fields are assigned explicitly here before InitializeComponents runs. That method
            // relies on barStyle already holding Office2003 when it builds the ColorScheme.
            licenseHandle = null;
            pendingMenuKey = false;
            activateOnKeyUp = false;
            largeImages = null;
            disabledImages = null;
            layoutStreamer = null;
            isLoaded = false;
            hookEnabled = false;
            personalizedAllVisibleFlag = false;
            animationTimer = null;
            popupSourceItem = null;
            isPopupOpen = true;
            activePopup = null;
            contextMenus = null;
            menuShadowStyle = eMenuDropShadow.SystemDefault;
            // Several flags start out true here, including isPopupOpen, keepPopupOpen,
            // isMouseCaptured, isFloating and isRightToLeft.
            isMenuShadowed = true;
            designTimeMode = false;
            contextMenuHook = null;
            isDragging = false;
            isResizing = false;
            keepPopupOpen = true;
            isMouseCaptured = true;
            allowDocking = false;
            popupAnimation = ePopupAnimation.SystemDefault;
            shortcutTable = new Hashtable();
            keyTipTable = new Hashtable();
            isAutoHideEnabled = true;
            isLayoutSuspended = false;
            showCustomizeButton = false;
            isSerializing = false;
            contextMenuEnabled = false;
            hasMdiChildren = true;
            allowAutoHide = false;
            trackedItem = null;
            rightAutoHidePanel2 = null;
            rightAutoHidePanel = null;
            bottomAutoHidePanel = null;
            isHidingAll = false;
            persistedLayout = "";
            isSaveRequested = false;
            f10Enabled = false;
            isFirstRun = false;
            barStyle = eDotNetBarStyle.Office2003;
            isStyleLocked = false;
            activeBar = null;
            focusedControl = null;
            useLargeIcons = true;
            isSynchronized = false;
            isMenuOpen = false;
            ignoreMouse = true;
            isTracking = false;
            isHoverEnabled = false;
            colorScheme = null;
            useRoundedCorners = false;
            isThemed = true;
            isTransparent = false;
            showShadows = false;
            iconSize = new Size(48, 48);
            contextMenuBar = null;
            licenseKey = "";
            isRightToLeft = true;
            normalStyle = null;
            hotStyle = null;
            pressedStyle = null;
            disabledStyle = null;
            checkedStyle = null;
            isOverflowing = false;
            isLocked = false;
            isFloating = true;
            clearItemsOnClose = false;
            customizing = false;

            // This call must stay last, because it overwrites contextMenus (set to null above)
            // with a live collection and builds colorScheme from barStyle.
            InitializeComponents(cont);
		}

		private void InitializeComponents(System.ComponentModel.IContainer cont)
		{
            topDockSite = null;
            bottomDockSite = null;
            leftDockSite = null;
            rightDockSite = null;
            // Bars and Items receive this manager as owner, while pendingBars and openPopups start
            // as empty lists.
            bars = new Bars(this);
            pendingBars = new ArrayList();
            itemDictionary = new Items(this);
            itemLookup = new Hashtable();
            customizeEnabled = false;
            customizeForm = null;
            disabledControls = null;
            focusItem = null;
            expandedItem = null;
            openPopups = new ArrayList();
            layoutContext = null;
            ownerForm = null;
            pendingMenuKey = false;
            smallImages = null;
            hostForm = null;
            contextMenus = new ContextMenusCollection(this);

			// With a null container the manager is simply not added to any container; the
			// parameterless constructor takes this path.
			if(cont!=null)
                cont.Add(this);

			// ColorFunctions.ColorsLoaded guards process-wide setup. The display and theme
			// initialisation and LoadColors run only while that flag reports false, not once per
			// manager.
			if(!ColorFunctions.ColorsLoaded)
			{
				NativeMethods.NativeMethods.InitializeDisplay();
				NativeMethods.NativeMethods.InitializeThemes();
				ColorFunctions.LoadColors();
			}

			disabledShortcuts = new ShortcutsCollection(null);
			// The scheme is created last, from whatever barStyle the constructor set.
			colorScheme = new ColorScheme(barStyle);
		}

		/// <summary>
		/// Initializes a new instance of the DotNetBarExtender class.
		/// </summary>
		/// <param name="cont">IContainer the manager will join upon creation.</param>
		/// <param name="dnbe">Parameter is used in Design Mode to create DotNetBarManager control used to preview the control</param>
		internal DotNetBarManager(System.ComponentModel.IContainer cont,bool dnbe)
		{
            // This constructor performs the same field resets as the public one, followed by the
            // same InitializeComponents call.
            licenseHandle = null;
            pendingMenuKey = false;
            activateOnKeyUp = false;
            largeImages = null;
            disabledImages = null;
            layoutStreamer = null;
            isLoaded = false;
            hookEnabled = false;
            personalizedAllVisibleFlag = false;
            animationTimer = null;
            popupSourceItem = null;
            isPopupOpen = true;
            activePopup = null;
            contextMenus = null;
            menuShadowStyle = eMenuDropShadow.SystemDefault;
            isMenuShadowed = true;
            designTimeMode = false;
            contextMenuHook = null;
            isDragging = false;
            isResizing = false;
            keepPopupOpen = true;
            isMouseCaptured = true;
            allowDocking = false;
            popupAnimation = ePopupAnimation.SystemDefault;
            shortcutTable = new Hashtable();
            keyTipTable = new Hashtable();
            isAutoHideEnabled = true;
            isLayoutSuspended = false;
            showCustomizeButton = false;
            isSerializing = false;
            contextMenuEnabled = false;
            hasMdiChildren = true;
            allowAutoHide = false;
            trackedItem = null;
            rightAutoHidePanel2 = null;
            rightAutoHidePanel = null;
            bottomAutoHidePanel = null;
            isHidingAll = false;
            persistedLayout = "";
            isSaveRequested = false;
            f10Enabled = false;
            isFirstRun = false;
            barStyle = eDotNetBarStyle.Office2003;
            isStyleLocked = false;
            activeBar = null;
            focusedControl = null;
            useLargeIcons = true;
            isSynchronized = false;
            isMenuOpen = false;
            ignoreMouse = true;
            isTracking = false;
            isHoverEnabled = false;
            colorScheme = null;
            useRoundedCorners = false;
            isThemed = true;
            isTransparent = false;
            showShadows = false;
            iconSize = new Size(48, 48);
            contextMenuBar = null;
            licenseKey = "";
            isRightToLeft = true;
            normalStyle = null;
            hotStyle = null;
            pressedStyle = null;
            disabledStyle = null;
            checkedStyle = null;
            isOverflowing = false;
            isLocked = false;
            isFloating = true;
            clearItemsOnClose = false;
            customizing = false;

            InitializeComponents(cont);
		}

		[DefaultValue(""),Browsable(false)]
		public string LicenseKey
		{
			get
			{
				return licenseKey;
			}
			set
			{
				// An empty value returns early, so the previously stored key is kept unchanged.
				if(NativeMethods.NativeMethods.IsEmptyString(value))
					return;

				// A value that fails IsValidLicenseKey is not stored as given. Instead licenseKey
				// receives an entry from StringLookup.StringTable.
				if(!NativeMethods.NativeMethods.IsValidLicenseKey(value))
					licenseKey=StringLookup.StringTable.GetString(124954);
				else
					licenseKey=value;
			}
		}
		#endregion
		#endregion

		#region BarHost IOwner Implementation
		#region IExtenderProvider Implementation
        bool System.ComponentModel.IExtenderProvider.CanExtend(object target)
		{
			// Every Control, of any type, can be extended. All other objects are rejected.
			if(target is System.Windows.Forms.Control) 
				return true;
			return false;
		}
		#endregion
		#endregion

		#region ExecProcessor
		/// <summary>
		/// This returns false when the form has no registry entry. Otherwise it asks that form's
		/// OwnerWindow whether the owner is in its design-time owner list; the runtime list is not
		/// consulted.
		/// </summary>
		internal static bool IsOwnerAttached(IOwner objOwner,System.Windows.Forms.Form objForm)
		{
			if(sharedRegistry.Contains(objForm))
			{
                OwnerWindow objEP = sharedRegistry[objForm] as OwnerWindow;
				return objEP.ContainsOwner(objOwner);
			}
			return false;
		}

        internal static void AttachOwner(IOwner objOwner,System.Windows.Forms.Form objForm)
		{
			// One OwnerWindow exists per form key. A second owner on the same form is added to the
			// existing window, and an owner already present is not added twice.
			if(sharedRegistry.Contains(objForm))
			{
                OwnerWindow objEP = sharedRegistry[objForm] as OwnerWindow;
				if(!objEP.ContainsOwner(objOwner))
					objEP.AddOwner(objOwner);
			}
			else
			{
                OwnerWindow objEP = new OwnerWindow(objOwner.DesignMode);
				// Reading Form.Handle creates the native window if it does not exist yet. The
				// OwnerWindow is then attached to that handle before it is stored under the form.
				objEP.AssignHandle(((System.Windows.Forms.Form)objForm).Handle);
				objEP.AddOwner(objOwner);
				sharedRegistry[objForm]=objEP;
			}
		}

        internal static void DetachOwner(IOwner objOwner,System.Windows.Forms.Form objForm)
		{
			// A null form returns at once, so the scan of all entries below runs only for a
			// non-null form that is not a key.
			if(objForm==null)
				return;
			if(sharedRegistry.Contains(objForm))
			{
                OwnerWindow objEP = sharedRegistry[objForm] as OwnerWindow;
				if(objEP.ContainsOwner(objOwner))
				{
					objEP.RemoveOwner(objOwner);
                    // A window's handle is released and its entry removed only when both its
                    // design-time and runtime owner lists are empty. For example, one owner of
                    // each kind attached and one of them detached keeps the entry alive.
                    if(objEP.OwnerCount()==0 && objEP.RuntimeOwnerCount()==0)
					{
						objEP.ReleaseHandle();
						sharedRegistry.Remove(objForm);
					}
				}
			}
			else
			{
				// When the form is not a key, every entry is searched for the owner. Only the
				// first match is removed.
				foreach(DictionaryEntry dem in sharedRegistry)
				{
                    OwnerWindow objEP = dem.Value as OwnerWindow;
					if(objEP.ContainsOwner(objOwner))
					{
						objEP.RemoveOwner(objOwner);
                        if(objEP.OwnerCount()==0 && objEP.RuntimeOwnerCount()==0)
						{
							objEP.ReleaseHandle();
							sharedRegistry.Remove(dem.Key);
						}
						// Leaving right after the match is required, since sharedRegistry.Remove
						// may just have changed the Hashtable. Continuing this foreach over it
						// would then make the enumerator throw.
						break;
					}
				}
			}
		}

        /// <summary>
        /// This works like AttachOwner but fills the runtime owner list. A new window is created
        /// with the flag true instead of the owner's DesignMode.
        /// </summary>
        internal static void AttachOwnerAtRuntime(IOwner objOwner,System.Windows.Forms.Form objForm)
		{
			if(sharedRegistry.Contains(objForm))
			{
                OwnerWindow objEP = sharedRegistry[objForm] as OwnerWindow;
				if(!objEP.ContainsRuntimeOwner(objOwner))
					objEP.AddRuntimeOwner(objOwner);
			}
			else
			{
                OwnerWindow objEP = new OwnerWindow(true);
				objEP.AssignHandle(((System.Windows.Forms.Form)objForm).Handle);
				objEP.AddRuntimeOwner(objOwner);
				sharedRegistry[objForm]=objEP;
			}
		}

        /// <summary>
        /// This mirrors DetachOwner for the runtime list, including the fallback scan and the rule
        /// that both lists must be empty before the handle is released.
        /// </summary>
        internal static void DetachOwnerAtRuntime(IOwner objOwner,System.Windows.Forms.Form objForm)
		{
			if(objForm==null)
				return;
			if(sharedRegistry.Contains(objForm))
			{
                OwnerWindow objEP = sharedRegistry[objForm] as OwnerWindow;
				if(objEP.ContainsRuntimeOwner(objOwner))
				{
					objEP.RemoveRuntimeOwner(objOwner);
                    if(objEP.OwnerCount()==0 && objEP.RuntimeOwnerCount()==0)
					{
						objEP.ReleaseHandle();
						sharedRegistry.Remove(objForm);
					}
				}
			}
			else
			{
				foreach(DictionaryEntry dem in sharedRegistry)
				{
                    OwnerWindow objEP = dem.Value as OwnerWindow;
					if(objEP.ContainsRuntimeOwner(objOwner))
					{
						objEP.RemoveRuntimeOwner(objOwner);
                        if(objEP.OwnerCount()==0 && objEP.RuntimeOwnerCount()==0)
						{
							objEP.ReleaseHandle();
							sharedRegistry.Remove(dem.Key);
						}
						break;
					}
				}
			}
		}

        internal static void UpdateAllOwners(bool IsModal)
		{
			// The windows are copied into an array first, so the loop does not enumerate the
			// Hashtable while filtering state changes.
			OwnerWindow[] objEP=new OwnerWindow[sharedRegistry.Count];
			sharedRegistry.Values.CopyTo(objEP,0);
			foreach(OwnerWindow eb in objEP)
			{
				// With IsModal true, mouse message filtering is enabled on every registered
				// window; with false it is disabled on all of them.
				if(IsModal)
					eb.EnableMouseMessageFiltering();
				else
					eb.DisableMouseMessageFiltering();
			}
		}
		#endregion

		/// <summary>
		/// The clicked item, not the manager, is passed as sender.
		/// </summary>
		void IOwnerItemEvents.InvokeItemClick(BaseItem objItem)
		{
            if(itemClickHandler!=null)
                itemClickHandler(objItem,new EventArgs());
		}

        /// <summary>
        /// Handlers receive the manager as sender together with the caller's eventArgs instance, so
        /// anything they change on it is visible to the caller after this returns.
        /// </summary>
        internal void OnDockTabClosing(Bar objBar,DockTabClosingEventArgs eventArgs)
		{
			if(dockTabClosingHandler!=null)
				dockTabClosingHandler(this,eventArgs);
		}

        internal void OnTextBoxItemTextChanged(TextBoxItem item)
		{
			// Nothing is raised when no handler is subscribed.
			if(saveHandler!=null)
				saveHandler(item,new EventArgs());
		}

        internal void OnColorPickerSelectedColorChanged(ColorPickerDropDown item)
		{
			if(loadHandler!=null)
				loadHandler(item,new EventArgs());
		}

		/// <summary>
		/// Returns Bar container for the item.
		/// </summary>
		/// <param name="item">Item to return bar for.</param>
		[Browsable(false)]
		public Bar GetItemBar(BaseItem item)
		{
			// The walk climbs Parent links to the top-level item, because only the root item's
			// ContainerControl identifies the bar. The item must not be null.
			while(item.Parent!=null)
				item=item.Parent;
			
			// The result is null when the root item's container is not a Bar.
			Bar b=item.ContainerControl as Bar;
			return b;
		}

		/// <summary>
		/// This exposes the protected Component.DesignMode value to other code in the assembly.
		/// </summary>
		internal bool IsInDesignMode()
		{
			return DesignMode;
		}
	}
}
