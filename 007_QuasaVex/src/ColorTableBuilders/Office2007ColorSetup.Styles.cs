using System.Drawing;
using System.Runtime.CompilerServices;
using QuasaVex;
using QuasaVex.Rendering;

namespace ColorTableBuilders
{
	internal partial class Office2007ColorSetup
	{
		/// <summary>
		/// The ribbon bar at rest: the expanded bar's borders and title over the ribbon panel's own
		/// background, so the bar blends into the panel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Office2007RibbonBarStateColorTable CreateRibbonBarDefaultColors(ColorFactory cf)
		{
			Office2007RibbonBarStateColorTable table = CreateRibbonBarColors(cf);
			table.TopBackground = new LinearGradientColorTable(cf.GetColor(14146528), cf.GetColor(12699343));
			table.BottomBackground = new LinearGradientColorTable(cf.GetColor(11844549), cf.GetColor(15461355));
			return table;
		}

		/// <summary>
		/// The ribbon bar under the mouse: the expanded bar's colours with a stronger light inner
		/// border (alpha 128 instead of 64).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Office2007RibbonBarStateColorTable CreateRibbonBarMouseOverColors(ColorFactory cf)
		{
			Office2007RibbonBarStateColorTable table = CreateRibbonBarColors(cf);
			table.InnerBorder = new LinearGradientColorTable(Color.FromArgb(128, Color.White), Color.Transparent);
			return table;
		}

		/// <summary>
		/// Sets the legacy scheme's colours from the same values the dark table uses for the same
		/// parts: toolbar, menu, caption and the orange button states.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplyLegacyColors(ColorScheme scheme, ColorFactory cf)
		{
			scheme.BarBackground = scheme.MenuBarBackground = scheme.DockSiteBackColor = cf.GetColor(3355443);
			scheme.BarBackground2 = scheme.DockSiteBackColor2 = cf.GetColor(3882566);
			scheme.MenuBarBackground2 = cf.GetColor(4539717);
			scheme.MenuBackground = scheme.BarPopupBackground = cf.GetColor(16448250);
			scheme.BarCaptionBackground = cf.GetColor(4409170);
			scheme.BarCaptionBackground2 = cf.GetColor(3816773);
			scheme.BarCaptionText = cf.GetColor(16777215);
			scheme.BarCaptionInactiveBackground = cf.GetColor(10132641);
			scheme.BarCaptionInactiveBackground2 = cf.GetColor(9935004);
			scheme.BarCaptionInactiveText = cf.GetColor(14803425);
			scheme.BarStripeColor = scheme.BarDockedBorder = cf.GetColor(5000268);
			scheme.BarFloatingBorder = cf.GetColor(3092271);
			scheme.BarPopupBorder = cf.GetColor(8816262);
			scheme.PanelBorder = cf.GetColor(9013641);
			scheme.MenuSide = scheme.MenuSide2 = cf.GetColor(15331054);
			scheme.MenuUnusedSide = scheme.MenuUnusedSide2 = cf.GetColor(15066597);
			scheme.ItemText = scheme.ItemHotText = scheme.ItemPressedText = scheme.ItemCheckedText = scheme.ItemDesignTimeBorder = cf.GetColor(0);
			scheme.ItemDisabledText = cf.GetColor(9276813);
			scheme.ItemBackground = scheme.ItemBackground2 = Color.Empty;
			scheme.ItemDisabledBackground = cf.GetColor(15461355);
			scheme.ItemHotBackground = cf.GetColor(16776409);
			scheme.ItemHotBackground2 = cf.GetColor(16770957);
			scheme.ItemHotBorder = cf.GetColor(14536603);
			scheme.ItemPressedBackground = cf.GetColor(16299370);
			scheme.ItemPressedBackground2 = cf.GetColor(16556128);
			scheme.ItemPressedBorder = cf.GetColor(9139796);
			scheme.ItemCheckedBackground = cf.GetColor(16505781);
			scheme.ItemCheckedBackground2 = cf.GetColor(16697208);
			scheme.ItemCheckedBorder = cf.GetColor(10450265);
			scheme.ItemExpandedBackground = cf.GetColor(16569255);
			scheme.ItemExpandedBackground2 = cf.GetColor(16427099);
			scheme.ItemExpandedBorder = cf.GetColor(9339237);
			scheme.ItemExpandedShadow = cf.GetColor(8816262);
			scheme.ItemSeparator = cf.GetColor(12961221);
			scheme.ItemSeparatorShade = cf.GetColor(16777215);
		}

		// Text styles built from the table take the table's plain item text colour, the one the
		// check box item uses.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateItemLabelStyle(Office2007ColorTable table)
		{
			ElementStyle style = CreateTextStyle(ElementStyleClassKeys.ItemLabelKey, table.CheckBoxItem.Default.Text);
			style.BackColor = table.Menu.Side.Start;
			style.BorderColor = table.Menu.SideBorder.Start;
			style.Border = eStyleBorderType.Solid;
			style.BorderWidth = 1;
			return style;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateMenuItemTextStyle(Office2007ColorTable table)
		{
			return CreateTextStyle(ElementStyleClassKeys.MenuItemTextKey, table.CheckBoxItem.Default.Text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateSubItemDescriptionStyle(Office2007ColorTable table)
		{
			return CreateTextStyle(ElementStyleClassKeys.SubItemDescriptionKey, table.CheckBoxItem.Disabled.Text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateTabItemTextStyle(Office2007ColorTable table)
		{
			return CreateTextStyle(ElementStyleClassKeys.TabItemTextKey, table.TabControl.Default.Text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateQuickActionButtonTextStyle(Office2007ColorTable table)
		{
			return CreateTextStyle(ElementStyleClassKeys.QuickActionButtonTextKey, table.QuickAccessToolbar.QatCustomizeMenuLabelText);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateLabelItemTextStyle(Color text)
		{
			return CreateTextStyle(ElementStyleClassKeys.LabelItemTextKey, text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateTextBoxItemTextStyle(Color text)
		{
			return CreateTextStyle(ElementStyleClassKeys.TextBoxItemTextKey, text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateMenuItemNormalTextStyle(Color text)
		{
			return CreateTextStyle(ElementStyleClassKeys.MenuItemNormalTextKey, text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateDefaultTextStyle(Color text)
		{
			return CreateTextStyle(ElementStyleClassKeys.DefaultTextKey, text);
		}

		/// <summary>
		/// A separator is an etched line in the menu side border colour of the scheme.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateSeparatorItemStyle(ColorFactory cf, eOffice2007ColorScheme scheme)
		{
			ElementStyle style = CreateTextStyle(ElementStyleClassKeys.SeparatorItemKey, Color.Empty);
			style.BorderColor = cf.GetColor(12961221);
			style.Border = eStyleBorderType.Etched;
			style.BorderWidth = 1;
			return style;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateListViewExStyle(Office2007ListViewColorTable table)
		{
			ElementStyle style = CreateTextStyle(ElementStyleClassKeys.ListViewExKey, Color.Empty);
			style.BorderColor = table.Border;
			style.Border = eStyleBorderType.Solid;
			style.BorderWidth = 1;
			return style;
		}

		// Bar text is drawn on the dark toolbar, so it takes the light popup toolbar colour.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateBarTextStyle(Office2007BarColorTable table)
		{
			return CreateTextStyle(ElementStyleClassKeys.BarTextKey, table.PopupToolbarBackground.Start);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateListBoxColumnHeaderStyle(Color top, Color bottom, Color border)
		{
			return CreateBackgroundStyle(ElementStyleClassKeys.ListBoxColumnHeaderKey, top, bottom, border);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateTopStatusBarStyle(Color top, Color bottom, Color border)
		{
			return CreateBackgroundStyle(ElementStyleClassKeys.Office2007StatusBarBackground2Key, top, bottom, border);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementStyle CreateRibbonGalleryBackgroundStyle(Color top, Color bottom, Color border)
		{
			return CreateBackgroundStyle(ElementStyleClassKeys.RibbonGalleryBackgroundKey, top, bottom, border);
		}

		private static ElementStyle CreateTextStyle(string key, Color text)
		{
			ElementStyle style = new ElementStyle();
			style.Class = key;
			style.TextColor = text;
			return style;
		}

		// A vertical gradient from top to bottom inside a one pixel solid border.
		private static ElementStyle CreateBackgroundStyle(string key, Color top, Color bottom, Color border)
		{
			ElementStyle style = CreateTextStyle(key, Color.Empty);
			style.BackColor = top;
			style.BackColor2 = bottom;
			style.BackColorGradientAngle = 90;
			style.BorderColor = border;
			style.Border = eStyleBorderType.Solid;
			style.BorderWidth = 1;
			return style;
		}
	}
}
