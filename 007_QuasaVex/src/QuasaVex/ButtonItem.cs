using System;
using System.Drawing;
using System.Windows.Forms;
using ButtonLayout;
using Elements;
using Imaging;
using QuasaVex.Rendering;

namespace QuasaVex
{
	/// <summary>
	/// A button: text and image, optional sub-items opened from an arrow, checked and split
	/// states. ButtonLayoutCalculator places its parts and the renderer's button painter draws it.
	/// </summary>
	public partial class ButtonItem : PopupItem
	{
		private Image m_Image;
		private bool m_Checked, m_IsMouseDown, m_IsMouseOver, m_IsMouseOverExpand, m_Focused, m_RecentlyUsed;
		private bool m_IsOnMenuBar, m_IsOnCustomizeMenu;
		private eButtonStyle m_ButtonStyle = eButtonStyle.Default;
		private eHotTrackingStyle m_HotTrackingStyle = eHotTrackingStyle.Default;
		private eImagePosition m_ImagePosition = eImagePosition.Left;
		private eMenuVisibility m_MenuVisibility = eMenuVisibility.VisibleAlways;
		private eButtonColor m_ColorTable = eButtonColor.Orange;
		private string m_CustomColorName = "";
		private Color m_ForeColor = Color.Empty, m_HotForeColor = Color.Empty;
		private IShapeDescriptor m_Shape;
		private bool m_AutoExpandOnClick, m_ForceTextCenter, m_RibbonWordWrap = true, m_ShowSubItems = true, m_SplitButton;
		private Size m_FixedSize = Size.Empty, m_ImageFixedSize = Size.Empty;
		private int m_ImagePaddingHorizontal = 8, m_ImagePaddingVertical = 6, m_SubItemsExpandWidth = 12;
		private int m_VerticalPadding, m_HorizontalPadding;
		private Rectangle m_ImageRect = Rectangle.Empty, m_TextRect = Rectangle.Empty, m_SubItemsRect = Rectangle.Empty;

		/// <summary>Whether the layout keeps the given bounds and wraps the text into them.</summary>
		internal bool YYFSBNWQZX;

		/// <summary>Whether the text is centred in the button.</summary>
		internal bool m_CenterText;

		public ButtonItem()
		{
		}

		public ButtonItem(string name) : this(name, "")
		{
		}

		public ButtonItem(string name, string text)
		{
			Name = name;
			Text = text;
		}

		public Image Image
		{
			get { return m_Image; }
			set { m_Image = value; }
		}

		public bool Checked
		{
			get { return m_Checked; }
			set { m_Checked = value; }
		}

		public bool IsMouseDown
		{
			get { return m_IsMouseDown; }
			set { m_IsMouseDown = value; }
		}

		public bool IsMouseOver
		{
			get { return m_IsMouseOver; }
			set { m_IsMouseOver = value; }
		}

		public bool IsMouseOverExpand
		{
			get { return m_IsMouseOverExpand; }
			set { m_IsMouseOverExpand = value; }
		}

		public bool Focused
		{
			get { return m_Focused; }
			set { m_Focused = value; }
		}

		public bool RecentlyUsed
		{
			get { return m_RecentlyUsed; }
			set { m_RecentlyUsed = value; }
		}

		public bool IsOnMenuBar
		{
			get { return m_IsOnMenuBar; }
			set { m_IsOnMenuBar = value; }
		}

		public bool IsOnCustomizeMenu
		{
			get { return m_IsOnCustomizeMenu; }
			set { m_IsOnCustomizeMenu = value; }
		}

		public bool HasDisplayText
		{
			get { return Text != ""; }
		}

		public eButtonStyle ButtonStyle
		{
			get { return m_ButtonStyle; }
			set { m_ButtonStyle = value; }
		}

		public eHotTrackingStyle HotTrackingStyle
		{
			get { return m_HotTrackingStyle; }
			set { m_HotTrackingStyle = value; }
		}

		public eImagePosition ImagePosition
		{
			get { return m_ImagePosition; }
			set { m_ImagePosition = value; }
		}

		public eMenuVisibility MenuVisibility
		{
			get { return m_MenuVisibility; }
			set { m_MenuVisibility = value; }
		}

		/// <summary>
		/// The colour table the Office 2007 painter takes the button's colours from.
		/// </summary>
		public eButtonColor ColorTable
		{
			get { return m_ColorTable; }
			set { m_ColorTable = value; }
		}

		/// <summary>
		/// Name of a colour table that replaces ColorTable when the renderer holds it.
		/// </summary>
		public string CustomColorName
		{
			get { return m_CustomColorName; }
			set { m_CustomColorName = value == null ? "" : value; }
		}

		public Color ForeColor
		{
			get { return m_ForeColor; }
			set { m_ForeColor = value; }
		}

		public Color HotForeColor
		{
			get { return m_HotForeColor; }
			set { m_HotForeColor = value; }
		}

		public IShapeDescriptor Shape
		{
			get { return m_Shape; }
			set { m_Shape = value; }
		}

		public bool AutoExpandOnClick
		{
			get { return m_AutoExpandOnClick; }
			set { m_AutoExpandOnClick = value; }
		}

		public bool ForceTextCenter
		{
			get { return m_ForceTextCenter; }
			set { m_ForceTextCenter = value; }
		}

		public bool RibbonWordWrap
		{
			get { return m_RibbonWordWrap; }
			set { m_RibbonWordWrap = value; }
		}

		public bool ShowSubItems
		{
			get { return m_ShowSubItems; }
			set { m_ShowSubItems = value; }
		}

		public bool SplitButton
		{
			get { return m_SplitButton; }
			set { m_SplitButton = value; }
		}

		public Size FixedSize
		{
			get { return m_FixedSize; }
			set { m_FixedSize = value; }
		}

		public Size ImageFixedSize
		{
			get { return m_ImageFixedSize; }
			set { m_ImageFixedSize = value; }
		}

		public override Size ImageSize
		{
			get { return m_Image == null ? Size.Empty : m_Image.Size; }
		}

		public int ImagePaddingHorizontal
		{
			get { return m_ImagePaddingHorizontal; }
			set { m_ImagePaddingHorizontal = value; }
		}

		public int ImagePaddingVertical
		{
			get { return m_ImagePaddingVertical; }
			set { m_ImagePaddingVertical = value; }
		}

		public int SubItemsExpandWidth
		{
			get { return m_SubItemsExpandWidth; }
			set { m_SubItemsExpandWidth = value; }
		}

		public override void InternalMouseEnter()
		{
			m_IsMouseOver = true;
		}

		public override void InternalMouseMove(MouseEventArgs e)
		{
			m_IsMouseOverExpand = !m_SubItemsRect.IsEmpty && m_SubItemsRect.Contains(e.X - LeftInternal, e.Y - TopInternal);
		}

		public override void InternalMouseLeave()
		{
			m_IsMouseOver = false;
			m_IsMouseOverExpand = false;
		}

		public override void Paint(ItemPaintArgs p)
		{
			BaseRenderer renderer = p.GetRenderer();
			// The rendered styles paint through the renderer, the others in the standard look
			// from the colours of the paint args.
			if (!Drawing.GradientBrushFactory.IsRenderedStyle(Style))
				renderer = new BaseRenderer();
			else if (renderer == null)
				renderer = GlobalManager.Renderer;
			renderer.DrawButtonItem(new ButtonItemRendererEventArgs(p.Graphics, this, p));
		}

		public override void RecalcSize()
		{
			ButtonLayoutCalculator.RecalcButtonLayout(this);
		}

		protected virtual void OnCommandChanged()
		{
		}

		#region Layout results
		internal void SetImageRect(Rectangle r) { m_ImageRect = r; }
		internal Rectangle GetImageRect() { return m_ImageRect; }
		internal void SetTextRect(Rectangle r) { m_TextRect = r; }
		internal Rectangle GetTextRect() { return m_TextRect; }
		internal void SetSubItemsExpandRect(Rectangle r) { m_SubItemsRect = r; }
		internal Rectangle GetSubItemsExpandRect() { return m_SubItemsRect; }
		internal void SetBounds(Rectangle r) { Bounds = r; }
		internal int GetVerticalPadding() { return m_VerticalPadding; }
		internal int GetHorizontalPadding() { return m_HorizontalPadding; }

		/// <summary>Whether the button always measures with the system menu font.</summary>
		internal bool IsAlwaysSystemFont() { return false; }

		/// <summary>The button's image; null lays the button out as text only.</summary>
		internal ButtonImage GetButtonImage() { return GetImage(); }

		/// <summary>The shortcut text shown beside the text on menus.</summary>
		internal string GetShortcutDisplayText() { return GetShortcutText(); }

		internal Font GetButtonFont(object paintArgs, bool plain) { return GetFont(paintArgs as ItemPaintArgs, plain); }

		public Rectangle GetImageDrawRect() { return m_ImageRect; }
		public Rectangle GetImageRectangle() { return m_ImageRect; }
		public Rectangle GetMenuImageRectangle() { return m_ImageRect; }
		public Rectangle GetTextDrawRect() { return m_TextRect; }
		public Rectangle GetArrowRectangle() { return m_SubItemsRect; }
		public Rectangle GetSubItemsRect() { return m_SubItemsRect; }
		public Rectangle GetSubItemsBorderRect() { return m_SubItemsRect; }
		#endregion

		public string GetColorTableKey()
		{
			return Enum.GetName(typeof(eButtonColor), m_ColorTable);
		}

		public string GetShortcutText()
		{
			if (Shortcuts.Count == 0)
				return "";
			return new KeysConverter().ConvertToString((Keys)Shortcuts[0]);
		}

		public bool GetEnabled(Control container)
		{
			return Enabled && (container == null || container.Enabled);
		}

		public bool PaintsCheckedState(Control container)
		{
			return true;
		}

		public bool IsThemed()
		{
			return ThemeAware && ThemeSettings.ThemeRenderer.ThemesActive;
		}

		/// <summary>
		/// The font of the control that hosts the button, or the menu font.
		/// </summary>
		public Font GetFont(ItemPaintArgs pa, bool plain)
		{
			Control c = pa != null && pa.ContainerControl != null ? pa.ContainerControl : ContainerControl as Control;
			if (c != null && c.Font != null)
				return c.Font;
			return SystemInformation.MenuFont;
		}

		internal ButtonImage GetImage()
		{
			if (m_Image == null)
				return null;
			return new ButtonImage(m_Image, false);
		}

		internal ElementBase GetTextMarkup()
		{
			return GetTextMarkupElement();
		}
	}
}
