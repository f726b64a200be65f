using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Elements;

namespace QuasaVex
{
	/// <summary>
	/// State and layout of an item: what Serialize writes, where the item sits, its parent and
	/// sub-items, and the component plumbing.
	/// </summary>
	public abstract partial class BaseItem
	{
		private string m_Name = "";
		private string m_GlobalName = "";
		private string m_Text = "";
		private bool m_IsContainer;
		private bool m_Visible = true;
		private object m_ItemData;
		private bool m_Enabled = true;
		private bool m_BeginGroup;
		private eDotNetBarStyle m_Style = eDotNetBarStyle.OfficeXP;
		private string m_Description = "";
		private string m_Tooltip = "";
		private string m_Category = "";
		private bool m_HotTrackingGroup;
		private bool m_IsOnMenu;
		private eItemAlignment m_ItemAlignment = eItemAlignment.Near;
		private bool m_HasKeyboardCoding;
		private bool m_ItemAutoExpand;
		private bool m_ThemeAware;
		private string m_HelpKeyword = "";
		private string m_HelpString = "";
		private string m_AccessibleName = "";
		private AccessibleRole m_AccessibleRole = AccessibleRole.Default;
		private bool m_ShouldSerialize = true;
		private bool m_DisabledCancelsCommand;
		private int m_PopupWidth = 600;
		private Cursor m_Cursor;
		private ShortcutsCollection gz;

		private SubItemsCollection m_SubItems;
		private BaseItem m_Parent;
		private object m_ContainerControl;
		private Rectangle m_Rect = Rectangle.Empty;
		private bool m_Displayed;
		private bool m_Expanded;
		private bool m_IsRightToLeft;
		private bool m_SystemItem;
		private eOrientation m_Orientation = eOrientation.Horizontal;
		private object m_Tag;
		private ISite m_Site;
		private ControlBindingsCollection m_DataBindings;
		private BindingContext m_BindingContext;
		private bool m_IsOnCustomizeDialog;
		private AccessibleObject m_AccessibleObject;

		public event EventHandler Disposed;

		protected BaseItem()
		{
			m_SubItems = new SubItemsCollection(this);
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value == null ? "" : value; }
		}

		public string GlobalName
		{
			get { return m_GlobalName; }
			set { m_GlobalName = value == null ? "" : value; }
		}

		public virtual string Text
		{
			get { return m_Text; }
			set { m_Text = value == null ? "" : value; }
		}

		public bool Visible
		{
			get { return m_Visible; }
			set { m_Visible = value; }
		}

		public bool Enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public bool BeginGroup
		{
			get { return m_BeginGroup; }
			set { m_BeginGroup = value; }
		}

		public eDotNetBarStyle Style
		{
			get { return m_Style; }
			set { m_Style = value; }
		}

		public string Description
		{
			get { return m_Description; }
			set { m_Description = value == null ? "" : value; }
		}

		public string Tooltip
		{
			get { return m_Tooltip; }
			set { m_Tooltip = value == null ? "" : value; }
		}

		public string Category
		{
			get { return m_Category; }
			set { m_Category = value == null ? "" : value; }
		}

		public object ItemData
		{
			get { return m_ItemData; }
			set { m_ItemData = value; }
		}

		public object Tag
		{
			get { return m_Tag; }
			set { m_Tag = value; }
		}

		public bool ThemeAware
		{
			get { return m_ThemeAware; }
			set { m_ThemeAware = value; }
		}

		public bool ShouldSerialize
		{
			get { return m_ShouldSerialize; }
			set { m_ShouldSerialize = value; }
		}

		public int PopupWidth
		{
			get { return m_PopupWidth; }
			set { m_PopupWidth = value; }
		}

		public Cursor Cursor
		{
			get { return m_Cursor; }
			set { m_Cursor = value; }
		}

		public ShortcutsCollection Shortcuts
		{
			get
			{
				if (gz == null)
					gz = new ShortcutsCollection(this);
				return gz;
			}
		}

		/// <summary>
		/// Whether the item is shown on a popup menu.
		/// </summary>
		public bool IsOnMenu
		{
			get { return m_IsOnMenu; }
			set { m_IsOnMenu = value; }
		}

		public bool IsContainer
		{
			get { return m_IsContainer; }
			set { m_IsContainer = value; }
		}

		public SubItemsCollection SubItems
		{
			get { return m_SubItems; }
		}

		public BaseItem Parent
		{
			get { return m_Parent; }
		}

		public void SetParent(BaseItem parent)
		{
			m_Parent = parent;
		}

		/// <summary>
		/// The control that hosts the item; sub-items without their own take their parent's.
		/// </summary>
		public object ContainerControl
		{
			get
			{
				if (m_ContainerControl == null && m_Parent != null)
					return m_Parent.ContainerControl;
				return m_ContainerControl;
			}
			set { m_ContainerControl = value; }
		}

		public bool Displayed
		{
			get { return m_Displayed; }
			set { m_Displayed = value; }
		}

		public virtual bool Expanded
		{
			get { return m_Expanded; }
			set { m_Expanded = value; }
		}

		public bool IsRightToLeft
		{
			get { return m_IsRightToLeft; }
			set { m_IsRightToLeft = value; }
		}

		public bool SystemItem
		{
			get { return m_SystemItem; }
			set { m_SystemItem = value; }
		}

		public virtual eOrientation Orientation
		{
			get { return m_Orientation; }
			set { m_Orientation = value; }
		}

		/// <summary>
		/// The item's bounds in its container's coordinates.
		/// </summary>
		public Rectangle Bounds
		{
			get { return m_Rect; }
			set { m_Rect = value; }
		}

		public Rectangle DisplayRectangle
		{
			get { return m_Rect; }
			set { m_Rect = value; }
		}

		public int LeftInternal
		{
			get { return m_Rect.X; }
			set { m_Rect.X = value; }
		}

		public int TopInternal
		{
			get { return m_Rect.Y; }
			set { m_Rect.Y = value; }
		}

		public int WidthInternal
		{
			get { return m_Rect.Width; }
			set { m_Rect.Width = value; }
		}

		public int HeightInternal
		{
			get { return m_Rect.Height; }
			set { m_Rect.Height = value; }
		}

		public bool DesignMode
		{
			get { return m_Site != null && m_Site.DesignMode; }
		}

		public ISite Site
		{
			get { return m_Site; }
			set { m_Site = value; }
		}

		public ControlBindingsCollection DataBindings
		{
			get
			{
				if (m_DataBindings == null)
					m_DataBindings = new ControlBindingsCollection(this);
				return m_DataBindings;
			}
		}

		public BindingContext BindingContext
		{
			get { return m_BindingContext; }
			set { m_BindingContext = value; }
		}

		/// <summary>
		/// Whether the item is listed in the customize dialog.
		/// </summary>
		public bool IsOnCustomizeDialog
		{
			get { return m_IsOnCustomizeDialog; }
		}

		/// <summary>
		/// Marks the item as listed in the customize dialog.
		/// </summary>
		internal void hl(bool onCustomizeDialog)
		{
			m_IsOnCustomizeDialog = onCustomizeDialog;
		}

		public virtual void InternalMouseEnter()
		{
		}

		public virtual void InternalMouseMove(MouseEventArgs e)
		{
		}

		public virtual void InternalMouseLeave()
		{
		}

		public AccessibleObject AccessibleObject
		{
			get
			{
				if (m_AccessibleObject == null)
					m_AccessibleObject = new BaseItemAccessibleObject(this);
				return m_AccessibleObject;
			}
		}

		/// <summary>
		/// Paints the item into the graphics of the paint arguments.
		/// </summary>
		public abstract void Paint(ItemPaintArgs p);

		/// <summary>
		/// Works out the item's size.
		/// </summary>
		public virtual void RecalcSize()
		{
		}

		/// <summary>
		/// The parsed text markup, or null when the text is plain.
		/// </summary>
		internal virtual ElementBase GetTextMarkupElement()
		{
			return null;
		}

		protected virtual bool ShouldSerializeSubItems()
		{
			return true;
		}

		/// <summary>
		/// Reads back what Serialize writes. Attributes that are missing keep their defaults.
		/// </summary>
		protected internal virtual void Deserialize(ItemSerializationContext context)
		{
			XmlElement xe = context.ItemXmlElement;
			m_Name = xe.GetAttribute("Name");
			m_GlobalName = xe.GetAttribute("FId");
			m_Text = xe.GetAttribute("Text");
			m_IsContainer = XmlConvert.ToBoolean(xe.GetAttribute("IsContainer"));
			m_Visible = XmlConvert.ToBoolean(xe.GetAttribute("Visible"));
			m_ItemData = xe.GetAttribute("ItemData");
			m_Enabled = XmlConvert.ToBoolean(xe.GetAttribute("Enabled"));
			m_BeginGroup = XmlConvert.ToBoolean(xe.GetAttribute("BeginGroup"));
			m_Style = (eDotNetBarStyle)XmlConvert.ToInt32(xe.GetAttribute("Style"));
			m_Description = xe.GetAttribute("Description");
			m_Tooltip = xe.GetAttribute("Tooltip");
			m_Category = xe.GetAttribute("Category");
			m_HotTrackingGroup = XmlConvert.ToBoolean(xe.GetAttribute("HotTrackingGroup"));
			m_IsOnMenu = XmlConvert.ToBoolean(xe.GetAttribute("IsOnMenu"));
			m_ItemAlignment = (eItemAlignment)XmlConvert.ToInt32(xe.GetAttribute("ItemAlignment"));
			m_HasKeyboardCoding = XmlConvert.ToBoolean(xe.GetAttribute("HasKeyboardCoding"));
			m_ItemAutoExpand = XmlConvert.ToBoolean(xe.GetAttribute("ItemAutoExpand"));
			m_ThemeAware = XmlConvert.ToBoolean(xe.GetAttribute("ThemeAware"));
			m_HelpKeyword = xe.GetAttribute("HelpKeyword");
			m_HelpString = xe.GetAttribute("HelpString");
			m_AccessibleName = xe.GetAttribute("AccessibleName");
			if (xe.HasAttribute("AccessibleRole"))
				m_AccessibleRole = (AccessibleRole)XmlConvert.ToInt32(xe.GetAttribute("AccessibleRole"));
			if (xe.HasAttribute("ShouldSerialize"))
				m_ShouldSerialize = XmlConvert.ToBoolean(xe.GetAttribute("ShouldSerialize"));
			if (xe.HasAttribute("DisabledCancelsCommand"))
				m_DisabledCancelsCommand = XmlConvert.ToBoolean(xe.GetAttribute("DisabledCancelsCommand"));
			if (xe.HasAttribute("PopupWidth"))
				m_PopupWidth = XmlConvert.ToInt32(xe.GetAttribute("PopupWidth"));
			if (xe.HasAttribute("MouseCursor"))
				m_Cursor = (Cursor)typeof(Cursors).GetProperty(xe.GetAttribute("MouseCursor")).GetValue(null, null);
			if (xe.HasAttribute("Shortcuts"))
				Shortcuts.FromString(xe.GetAttribute("Shortcuts"), ";");
			XmlElement xeSubItems = xe["SubItems"];
			if (xeSubItems != null)
			{
				foreach (XmlElement xeItem in xeSubItems.ChildNodes)
				{
					BaseItem item = context.CreateFromXml(xeItem);
					SubItems.Add(item);
					context.ItemXmlElement = xeItem;
					item.Deserialize(context);
					context.ItemXmlElement = xe;
				}
			}
			XmlElement xeHandler = xe["H"];
			if (xeHandler != null && context.HasDeserializeItemHandlers)
				context.Serializer.InvokeDeserializeItem(new SerializeItemEventArgs(this, xe, xeHandler));
		}

		/// <summary>
		/// A copy of the item and of its sub-items.
		/// </summary>
		public virtual BaseItem Copy()
		{
			BaseItem copy = (BaseItem)MemberwiseClone();
			copy.m_Parent = null;
			copy.m_SubItems = new SubItemsCollection(copy);
			foreach (BaseItem item in m_SubItems)
				copy.m_SubItems.Add(item.Copy());
			return copy;
		}

		public object Clone()
		{
			return Copy();
		}

		public virtual void Dispose()
		{
			foreach (BaseItem item in m_SubItems)
				item.Dispose();
			if (Disposed != null)
				Disposed(this, EventArgs.Empty);
		}
	}
}
