using System.Drawing;
using System.Globalization;
using ColorTableBuilders;
using QuasaVex.Rendering;

namespace QuasaVex
{
	/// <summary>
	/// The colours of bars, menus and items in the older looks. The Office 2007 looks take the
	/// legacy colours of the Office 2007 table; the others are built from the system colours, with
	/// a second gradient colour only for the Office 2003 and VS 2005 looks.
	/// </summary>
	public partial class ColorScheme
	{
		private eDotNetBarStyle m_Style;

		public Color BarBackground, BarBackground2, MenuBarBackground, MenuBarBackground2, MenuBackground;
		public Color BarCaptionBackground, BarCaptionBackground2, BarCaptionText;
		public Color BarCaptionInactiveBackground, BarCaptionInactiveBackground2, BarCaptionInactiveText;
		public Color BarStripeColor, BarFloatingBorder, BarDockedBorder, BarPopupBorder, BarPopupBackground;
		public Color PanelBorder, DockSiteBackColor, DockSiteBackColor2;
		public Color MenuSide, MenuSide2, MenuUnusedSide, MenuUnusedSide2;
		public Color ItemText, ItemHotText, ItemPressedText, ItemCheckedText, ItemDisabledText;
		public Color ItemBackground, ItemBackground2, ItemDisabledBackground;
		public Color ItemHotBackground, ItemHotBackground2, ItemHotBorder;
		public Color ItemPressedBackground, ItemPressedBackground2, ItemPressedBorder;
		public Color ItemCheckedBackground, ItemCheckedBackground2, ItemCheckedBorder;
		public Color ItemExpandedBackground, ItemExpandedBackground2, ItemExpandedBorder, ItemExpandedShadow;
		public Color ItemSeparator, ItemSeparatorShade, ItemDesignTimeBorder;

		public int BarBackgroundGradientAngle = 90, MenuBarBackgroundGradientAngle = 90;
		public int BarCaptionBackgroundGradientAngle = 90, BarCaptionInactiveBackgroundGradientAngle = 90;
		public int MenuSideGradientAngle = 0, MenuUnusedSideGradientAngle = 0;
		public int ItemBackgroundGradientAngle = 90, ItemHotBackgroundGradientAngle = 90, ItemPressedBackgroundGradientAngle = 90;
		public int ItemCheckedBackgroundGradientAngle = 90, ItemExpandedBackgroundGradientAngle = 90;

		public ColorScheme() : this(eDotNetBarStyle.OfficeXP)
		{
		}

		public ColorScheme(eColorSchemeStyle style) : this(eDotNetBarStyle.Office2007)
		{
		}

		public ColorScheme(eDotNetBarStyle style)
		{
			m_Style = style;
			if (style == eDotNetBarStyle.Office2007 || style == eDotNetBarStyle.StyleManagerControlled)
				Office2007ColorSetup.ApplyLegacyColors(this, new ColorFactory());
			else
				ApplySystemColors(style == eDotNetBarStyle.Office2003 || style == eDotNetBarStyle.VS2005);
		}

		/// <summary>Gives the look this scheme was made for.</summary>
		public eDotNetBarStyle GetStyle()
		{
			return m_Style;
		}

		/// <summary>Gives the opaque colour of a 0xRRGGBB integer.</summary>
		public static Color GetColor(int rgb)
		{
			return Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
		}

		/// <summary>
		/// Gives the colour of a hex text, RRGGBB (opaque) or AARRGGBB, with or without a leading
		/// '#'. Any other text gives Color.Empty.
		/// </summary>
		public static Color GetColor(string hex)
		{
			if (hex == null)
				return Color.Empty;
			if (hex.StartsWith("#"))
				hex = hex.Substring(1);
			int value;
			if ((hex.Length != 6 && hex.Length != 8) || !int.TryParse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
				return Color.Empty;
			return hex.Length == 6 ? GetColor(value) : Color.FromArgb(value);
		}

		private void ApplySystemColors(bool gradient)
		{
			Color control = SystemColors.Control;
			BarBackground = MenuBarBackground = DockSiteBackColor = control;
			BarBackground2 = MenuBarBackground2 = DockSiteBackColor2 = Second(control, gradient);
			MenuBackground = BarPopupBackground = m_Style == eDotNetBarStyle.Office2000 ? SystemColors.Menu : SystemColors.Window;
			BarCaptionBackground = SystemColors.ActiveCaption;
			BarCaptionBackground2 = gradient ? SystemColors.GradientActiveCaption : BarCaptionBackground;
			BarCaptionText = SystemColors.ActiveCaptionText;
			BarCaptionInactiveBackground = SystemColors.InactiveCaption;
			BarCaptionInactiveBackground2 = gradient ? SystemColors.GradientInactiveCaption : BarCaptionInactiveBackground;
			BarCaptionInactiveText = SystemColors.InactiveCaptionText;
			BarStripeColor = BarFloatingBorder = BarDockedBorder = BarPopupBorder = PanelBorder = SystemColors.ControlDark;
			MenuSide = control;
			MenuSide2 = Second(control, gradient);
			MenuUnusedSide = ColorBlendFactory.Blend(control, SystemColors.ControlDark);
			MenuUnusedSide2 = Second(MenuUnusedSide, gradient);
			ItemText = ItemHotText = ItemPressedText = ItemCheckedText = SystemColors.ControlText;
			ItemDisabledText = SystemColors.GrayText;
			ItemBackground = ItemBackground2 = Color.Empty;
			ItemDisabledBackground = control;
			ItemHotBackground = ColorBlendFactory.Blend(SystemColors.Highlight, SystemColors.Window);
			ItemHotBackground2 = Second(ItemHotBackground, gradient);
			ItemPressedBackground = ColorBlendFactory.Blend(SystemColors.Highlight, control);
			ItemPressedBackground2 = Second(ItemPressedBackground, gradient);
			ItemCheckedBackground = ColorBlendFactory.Blend(ItemHotBackground, SystemColors.Window);
			ItemCheckedBackground2 = Second(ItemCheckedBackground, gradient);
			ItemHotBorder = ItemPressedBorder = ItemCheckedBorder = SystemColors.Highlight;
			ItemExpandedBackground = control;
			ItemExpandedBackground2 = Second(control, gradient);
			ItemExpandedBorder = ItemExpandedShadow = ItemSeparator = SystemColors.ControlDark;
			ItemSeparatorShade = SystemColors.ControlLightLight;
			ItemDesignTimeBorder = Color.Black;
		}

		// The second colour of a gradient: lighter towards the window colour, or the same colour
		// when the look draws flat.
		private static Color Second(Color color, bool gradient)
		{
			return gradient ? ColorBlendFactory.Blend(color, SystemColors.Window) : color;
		}
	}
}
