using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using QuasaVex.Design;

namespace QuasaVex 
{
	///<summary>
	/// Represents the Bar Manager object that manages all aspects in the life of the button bars and related components.
	/// </summary>
	/// <remarks>
	/// Manages all aspects of the DotNetBar such as placement of the DotNetBar bars on the form, their size, Customization of the user
	/// and storing the customization information.
	/// </remarks>
	public partial class DotNetBarManager : Component, IOwnerMenuSupport, IOwner, IExtenderProvider, IOwnerItemEvents, IOwnerBarSupport, IOwnerLocalize, ICustomSerialization, IOwnerAutoHideSupport, HostSupport.IBarLayoutSupport
	{
		#region Events
	/// <summary>
	/// Occurs when mouse remains still inside an item for an amount of time.
	/// </summary>
		[Description("Occurs when mouse remains still inside an item for an amount of time."), Category("Item")] public event EventHandler MouseHover
		{
			// Explicit accessors keep subscribers in a private delegate field, so a handler added
			// twice runs twice, and removing a handler that was never added does nothing.
			add { mouseHoverHandler += value; }
			remove { mouseHoverHandler -= value; }
		}
	/// <summary>
	/// Occurs when item loses input focus.
	/// </summary>
		[Description("Occurs when item loses input focus."), Category("Item")] public event EventHandler LostFocus
		{
			// LostFocus subscribers are stored in itemChangedHandler, not in a field named after
			// this event. They run wherever this class invokes itemChangedHandler, so renaming or
			// re-pointing that field changes who receives this event.
			add { itemChangedHandler += value; }
			remove { itemChangedHandler -= value; }
		}
	/// <summary>
	/// Occurs when item receives input focus.
	/// </summary>
		[Description("Occurs when item receives input focus."), Category("Item")] public event EventHandler GotFocus
		{
			// GotFocus subscribers are stored in customizeResetHandler. Any code that raises
			// customizeResetHandler reaches these handlers.
			add { customizeResetHandler += value; }
			remove { customizeResetHandler -= value; }
		}
	/// <summary>
	/// Occurs when user changes the item position, removes the item, adds new item or creates new bar.
	/// </summary>
		[Description("Occurs when user changes the item position, removes the item, adds new item or creates new bar."), Category("Item")] public event EventHandler UserCustomize
		{
			// UserCustomize shares its storage name with the customize-open path. Subscribers run
			// whenever customizeOpenHandler is invoked.
			add { customizeOpenHandler += value; }
			remove { customizeOpenHandler -= value; }
		}
	/// <summary>
	/// Occurs after DotNetBar definition is loaded.
	/// </summary>
		[Description("Occurs after DotNetBar definition is loaded."), Category("General")] public event EventHandler DefinitionLoaded
		{
			// Subscribers run only after the delegate field is invoked. With no subscribers, the
			// field stays null.
			add { definitionLoadedHandler += value; }
			remove { definitionLoadedHandler -= value; }
		}
	/// <summary>
	/// Occurs when users wants to reset the DotNetBar to default state.
	/// </summary>
		[Category("General"), Description("Occurs when users wants to reset the DotNetBar to default state.")] public event EventHandler ResetDefinition
		{
			add { resetDefinitionHandler += value; }
			remove { resetDefinitionHandler -= value; }
		}
	/// <summary>
	/// Occurs after an Item is removed from SubItemsCollection.
	/// </summary>
		[Description("Occurs after an Item is removed from SubItemsCollection."), Category("Item")]public event ItemRemovedEventHandler ItemRemoved
		{
			// This event uses its own delegate type, so handlers must match
			// ItemRemovedEventHandler, not EventHandler.
			add { itemRemovedHandler += value; }
			remove { itemRemovedHandler -= value; }
		}
	/// <summary>
	/// Occurs after an Item has been added to the SubItemsCollection.
	/// </summary>
		[Category("Item"), Description("Occurs after an Item has been added to the SubItemsCollection.")]public event EventHandler ItemAdded
		{
			add { itemAddedHandler += value; }
			remove { itemAddedHandler -= value; }
		}
	/// <summary>
	/// Occurs when ControlContainerControl is created and contained control is needed.
	/// </summary>
		[Category("Item"), Description("Occurs when ControlContainerControl is created and contained control is needed.")] public event EventHandler ContainerLoadControl
		{
			add { containerLoadControlHandler += value; }
			remove { containerLoadControlHandler -= value; }
		}
	/// <summary>
	/// Occurs when Text property of an Item has changed.
	/// </summary>
		[Description("Occurs when Text property of an Item has changed."), Category("Item")] public event EventHandler ItemTextChanged
		{
			add { itemTextChangedHandler += value; }
			remove { itemTextChangedHandler -= value; }
		}
	/// <summary>
	/// Occurs when Customize Dialog is about to be shown.
	/// </summary>
	[Category("General"), Description("Occurs when Customize Dialog is about to be shown.")] public event EventHandler EnterCustomize
		{
			add { enterCustomizeHandler += value; }
			remove { enterCustomizeHandler -= value; }
		}
	/// <summary>
	/// Occurs when Customize Dialog is closed.
	/// </summary>
	[Category("General"), Description("Occurs when Customize Dialog is closed.")] public event EventHandler ExitCustomize
		{
			// ExitCustomize subscribers are stored in customizeCloseHandler. Keep this pairing
			// when changing how the customize dialog closing is raised.
			add { customizeCloseHandler += value; }
			remove { customizeCloseHandler -= value; }
		}
	/// <summary>
	/// Occurs during ControlContainerItem serialization so you can provide additional information for the control serialization.
	/// </summary>
		public event ControlContainerItem.ControlContainerSerializationEventHandler ContainerControlSerialize
		{
			// Serialization handlers have no designer Category or Description attributes. The same
			// applies to the deserialize, tear-off, drag, localization, option-group and tooltip
			// events below.
			add { containerControlSerializeHandler += value; }
			remove { containerControlSerializeHandler -= value; }
		}
	/// <summary>
	/// Occurs during ControlContainerItem deserialization so you can read additional information for the ControlContainerControl.
	/// </summary>
		public event ControlContainerItem.ControlContainerSerializationEventHandler ContainerControlDeserialize
		{
			// This event shares its delegate type with ContainerControlSerialize but uses a
			// separate field, so each direction has its own subscriber list.
			add { containerControlDeserializeHandler += value; }
			remove { containerControlDeserializeHandler -= value; }
		}
	/// <summary>
	/// Occurs when current Dock tab has changed.
	/// </summary>
		[Description("Occurs when current Dock tab has changed."), Category("Bar")] public event DockTabChangeEventHandler DockTabChange
		{
			add { dockTabChangeHandler += value; }
			remove { dockTabChangeHandler -= value; }
		}
	/// <summary>
	/// Occurs when Bar is about to be closed as a result of user clicking the Close button on the bar.
	/// </summary>
		[Category("Bar"), Description("Occurs when Bar is about to be closed as a result of user clicking the Close button on the bar.")] public event BarClosingEventHandler BarClosing
		{
			// BarClosing uses its own delegate type, so handlers receive BarClosingEventHandler
			// arguments rather than plain EventArgs.
			add { barClosingHandler += value; }
			remove { barClosingHandler -= value; }
		}
	/// <summary>
	/// Occurs when Bar in auto-hide state is about to be displayed.
	/// </summary>
		[Description("Occurs when Bar in auto-hide state is about to be displayed."), Category("Bar")] public event AutoHideDisplayEventHandler AutoHideDisplay
		{
			add { autoHideDisplayHandler += value; }
			remove { autoHideDisplayHandler -= value; }
		}
	/// <summary>
	/// Occurs when user start to drag item when customize dialog is open.
	/// </summary>
	[Description("Occurs when user start to drag item when customize dialog is open.")] public event EventHandler CustomizeStartItemDrag
		{
			add { customizeStartItemDragHandler += value; }
			remove { customizeStartItemDragHandler -= value; }
		}
	/// <summary>
	/// Occurs when users Tears-off the Tab from the Bar and new Bar is created as result of that action.
	/// </summary>
	[Description("Occurs when users Tears-off the Tab from the Bar and new Bar is created as result of that action.")] public event EventHandler BarTearOff
		{
			add { barTearOffHandler += value; }
			remove { barTearOffHandler -= value; }
		}
		/// <summary>
		/// This event has no XML summary or designer attributes, unlike the documented events
		/// above.
		/// </summary>
		public event LocalizeStringEventHandler LocalizeString
		{
			// Handlers must match LocalizeStringEventHandler. They run only where
			// localizeStringHandler is invoked.
			add { localizeStringHandler += value; }
			remove { localizeStringHandler -= value; }
		}
		public event OptionGroupChangingEventHandler OptionGroupChanging
		{
			// Handlers must match OptionGroupChangingEventHandler and are kept in
			// optionGroupChangingHandler.
			add { optionGroupChangingHandler += value; }
			remove { optionGroupChangingHandler -= value; }
		}
		public event EventHandler ToolTipShowing
		{
			// ToolTipShowing subscribers are stored in customizeDialogHandler. Anything that
			// invokes that field reaches these handlers.
			add { customizeDialogHandler += value; }
			remove { customizeDialogHandler -= value; }
		}
		#endregion
	}
}
