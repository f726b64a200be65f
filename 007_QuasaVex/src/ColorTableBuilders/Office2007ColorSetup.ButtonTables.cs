/*
 * Builds the Office 2007 style color tables for buttons, ribbon tab groups and scroll bars, giving
 * each visual state (default, mouse over, pressed, checked, expanded, disabled) gradient pairs and
 * solid colors. Most literal colors go through colorFactory.GetColor, so the factory decides the
 * final Color for each hex code; the Color.White, Color.Transparent and Color.DarkGray values
 * bypass it. The two button builders that restyle Default start from a complete table made by
 * another builder, overwrite only the Default state and replace Disabled. The scroll bar routine
 * works differently: it mutates state tables already owned by an existing Office2007ColorTable
 * rather than creating new ones.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using QuasaVex;
using QuasaVex.Rendering;
using System.Drawing;

namespace ColorTableBuilders
{
	internal partial class Office2007ColorSetup
	{
		#region Office 2007 Style
		/// <summary>
		/// Starts from the olive button table and restyles only Default and Disabled. MouseOver,
		/// Pressed, Checked and Expanded keep whatever CreateOliveButtonItemColors put there.
		/// Default.Text is not touched here, so it also comes from that builder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Office2007ButtonItemColorTable CreateDefaultButtonColorTable(ColorFactory colorFactory)
		{
			Office2007ButtonItemColorTable colorTable = CreateOliveButtonItemColors(false, colorFactory);

			// Default is modified in place, so the base builder must already have created
			// colorTable.Default. Each of its eight gradient slots is overwritten, and the top
			// highlight, inner border and split borders become Color.Empty pairs.
			colorTable.Default.TopBackground = new LinearGradientColorTable(colorFactory.GetColor(0xf8f8f9), colorFactory.GetColor(0xdfe2e4));
			colorTable.Default.TopBackgroundHighlight = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Default.BottomBackground = new LinearGradientColorTable(colorFactory.GetColor(0xc7cbd1), colorFactory.GetColor(0xdbdee2));
			// The bottom highlight fades from white at alpha 128 (about half opacity, 128 of 255)
			// to Transparent. It is the only highlight in Default with real colors.
			colorTable.Default.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(128, Color.White), Color.Transparent);
			colorTable.Default.InnerBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Default.OuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x898785), Color.Empty);
			colorTable.Default.SplitBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Default.SplitBorderLight = new LinearGradientColorTable(Color.Empty, Color.Empty);

			// Disabled is replaced by a new state table rather than edited, so nothing the base
			// builder stored for Disabled survives. Any slot not assigned below keeps the new
			// table's own initial value.
			colorTable.Disabled = new Office2007ButtonItemStateColorTable();

			colorTable.Disabled.TopBackground = new LinearGradientColorTable(colorFactory.GetColor(0xced3da), colorFactory.GetColor(0xc1c6cf));
			colorTable.Disabled.TopBackgroundHighlight = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Disabled.BottomBackground = new LinearGradientColorTable(colorFactory.GetColor(0xb4bbc5), colorFactory.GetColor(0xe5ecec));
			colorTable.Disabled.BottomBackgroundHighlight = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Disabled.InnerBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Disabled.OuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0xc5d1de), Color.Empty);
			colorTable.Disabled.SplitBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Disabled.SplitBorderLight = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Disabled.Text = colorFactory.GetColor(0x8d8d8d);

			return colorTable;
		}
		/// <summary>
		/// Builds the MouseOver, Pressed, Checked and Expanded states from scratch. Default
		/// receives only a text color, so its backgrounds and borders are whatever a new
		/// Office2007ButtonItemStateColorTable starts with. This method's body never assigns
		/// Disabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Office2007ButtonItemColorTable CreateButtonColorTable(bool buttonStyle, ColorFactory colorFactory)
		{
			Office2007ButtonItemColorTable colorTable = new Office2007ButtonItemColorTable();

			// Default
			colorTable.Default = new Office2007ButtonItemStateColorTable();
			colorTable.Default.Text = colorFactory.GetColor(0x0);

			// MouseOver
			colorTable.MouseOver = new Office2007ButtonItemStateColorTable();
			// MouseOver, Pressed, Checked and Expanded all use this same outer and inner border
			// pair. The states therefore differ mainly in their backgrounds and highlight
			// strength.
			colorTable.MouseOver.OuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x6b0060), colorFactory.GetColor(0x56014d));
			colorTable.MouseOver.InnerBorder = new LinearGradientColorTable(colorFactory.GetColor(0xece7f3), colorFactory.GetColor(0xe8d6ff));
			colorTable.MouseOver.TopBackground = new LinearGradientColorTable(colorFactory.GetColor(0xf2dfeb), colorFactory.GetColor(0xe6c6db));
			// Color.FromArgb(96, Color.White) keeps white's RGB and sets its alpha to 96. The top
			// highlight therefore fades from roughly 38% opaque white (96/255) to fully
			// transparent.
			colorTable.MouseOver.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(96, Color.White), Color.Transparent);
			colorTable.MouseOver.BottomBackground = new LinearGradientColorTable(colorFactory.GetColor(0xeaa8d4), colorFactory.GetColor(0xe181c1));
			colorTable.MouseOver.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(164, Color.White), Color.Transparent);
			colorTable.MouseOver.SplitBorder = new LinearGradientColorTable(colorFactory.GetColor(0xa37bd1), colorFactory.GetColor(0x8868ae));
			colorTable.MouseOver.SplitBorderLight = new LinearGradientColorTable(colorFactory.GetColor(0xd9c2f3), colorFactory.GetColor(0xbba6d3));
			colorTable.MouseOver.Text = colorFactory.GetColor(0x0);

			// Pressed
			colorTable.Pressed = new Office2007ButtonItemStateColorTable();
			colorTable.Pressed.OuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x6b0060), colorFactory.GetColor(0x56014d));
			colorTable.Pressed.InnerBorder = new LinearGradientColorTable(colorFactory.GetColor(0xece7f3), colorFactory.GetColor(0xe8d6ff));
			// Pressed repeats MouseOver's borders and split borders and changes only the four
			// background entries. Its top highlight is weaker (alpha 64) and its bottom one
			// stronger (alpha 184) than MouseOver's 96 and 164.
			colorTable.Pressed.TopBackground = new LinearGradientColorTable(colorFactory.GetColor(0xd2b0c6), colorFactory.GetColor(0xcbadc1));
			colorTable.Pressed.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, Color.White), Color.Transparent);
			colorTable.Pressed.BottomBackground = new LinearGradientColorTable(colorFactory.GetColor(0xd27ab5), colorFactory.GetColor(0xc84c9f));
			colorTable.Pressed.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(184, Color.White), Color.Transparent);
			colorTable.Pressed.SplitBorder = new LinearGradientColorTable(colorFactory.GetColor(0xa37bd1), colorFactory.GetColor(0x8868ae));
			colorTable.Pressed.SplitBorderLight = new LinearGradientColorTable(colorFactory.GetColor(0xd9c2f3), colorFactory.GetColor(0xbba6d3));
			colorTable.Pressed.Text = colorFactory.GetColor(0x0);

			// Checked
			colorTable.Checked = new Office2007ButtonItemStateColorTable();
			colorTable.Checked.OuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x6b0060), colorFactory.GetColor(0x56014d));
			colorTable.Checked.InnerBorder = new LinearGradientColorTable(colorFactory.GetColor(0xece7f3), colorFactory.GetColor(0xe8d6ff));
			// Checked and Expanded share these top and bottom background gradients. They differ in
			// highlight alphas (164 and 92 here, 192 and 192 for Expanded) and in split borders.
			colorTable.Checked.TopBackground = new LinearGradientColorTable(colorFactory.GetColor(0xe9d7e2), colorFactory.GetColor(0xe2b0d1));
			colorTable.Checked.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(164, Color.White), Color.Transparent);
			colorTable.Checked.BottomBackground = new LinearGradientColorTable(colorFactory.GetColor(0xcf90ba), colorFactory.GetColor(0xcf73b0));
			colorTable.Checked.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(92, Color.White), Color.Transparent);
			// Checked sets both split border entries to Color.Empty pairs. Expanded, MouseOver and
			// Pressed use the 0xa37bd1/0x8868ae and 0xd9c2f3/0xbba6d3 split colors instead.
			colorTable.Checked.SplitBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Checked.SplitBorderLight = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Checked.Text = colorFactory.GetColor(0x0);

			// Expanded
			colorTable.Expanded = new Office2007ButtonItemStateColorTable();
			colorTable.Expanded.OuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x6b0060), colorFactory.GetColor(0x56014d));
			colorTable.Expanded.InnerBorder = new LinearGradientColorTable(colorFactory.GetColor(0xece7f3), colorFactory.GetColor(0xe8d6ff));
			colorTable.Expanded.TopBackground = new LinearGradientColorTable(colorFactory.GetColor(0xe9d7e2), colorFactory.GetColor(0xe2b0d1));
			colorTable.Expanded.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(192, Color.White), Color.Transparent);
			colorTable.Expanded.BottomBackground = new LinearGradientColorTable(colorFactory.GetColor(0xcf90ba), colorFactory.GetColor(0xcf73b0));
			colorTable.Expanded.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(192, Color.White), Color.Transparent);
			colorTable.Expanded.SplitBorder = new LinearGradientColorTable(colorFactory.GetColor(0xa37bd1), colorFactory.GetColor(0x8868ae));
			colorTable.Expanded.SplitBorderLight = new LinearGradientColorTable(colorFactory.GetColor(0xd9c2f3), colorFactory.GetColor(0xbba6d3));
			colorTable.Expanded.Text = colorFactory.GetColor(0x0);

			// This call runs after every state is filled, so any value ApplyAltExpandColors
			// assigns replaces the one set above. Moving state setup below this call would
			// overwrite its changes.
			ApplyAltExpandColors(colorTable, colorFactory);

			return colorTable;
		}
		/// <summary>
		/// Applies the same restyling as CreateDefaultButtonColorTable on a different base,
		/// CreateButtonColorTable(false, ...). The hover, pressed, checked and expanded states,
		/// Default.Text and the ApplyAltExpandColors adjustments all come from that builder. Among
		/// the values written here, only the Disabled outer border differs from
		/// CreateDefaultButtonColorTable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Office2007ButtonItemColorTable CreateAlternateButtonColorTable(ColorFactory colorFactory)
		{
			Office2007ButtonItemColorTable colorTable = CreateButtonColorTable(false, colorFactory);

			colorTable.Default.TopBackground = new LinearGradientColorTable(colorFactory.GetColor(0xf8f8f9), colorFactory.GetColor(0xdfe2e4));
			colorTable.Default.TopBackgroundHighlight = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Default.BottomBackground = new LinearGradientColorTable(colorFactory.GetColor(0xc7cbd1), colorFactory.GetColor(0xdbdee2));
			colorTable.Default.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(128, Color.White), Color.Transparent);
			colorTable.Default.InnerBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Default.OuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x898785), Color.Empty);
			colorTable.Default.SplitBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Default.SplitBorderLight = new LinearGradientColorTable(Color.Empty, Color.Empty);

			// Disabled gets a fresh table here as well; CreateButtonColorTable's own body assigns
			// none.
			colorTable.Disabled = new Office2007ButtonItemStateColorTable();

			colorTable.Disabled.TopBackground = new LinearGradientColorTable(colorFactory.GetColor(0xced3da), colorFactory.GetColor(0xc1c6cf));
			colorTable.Disabled.TopBackgroundHighlight = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Disabled.BottomBackground = new LinearGradientColorTable(colorFactory.GetColor(0xb4bbc5), colorFactory.GetColor(0xe5ecec));
			colorTable.Disabled.BottomBackgroundHighlight = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Disabled.InnerBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
			// This method uses 0x4b4b4b here, where CreateDefaultButtonColorTable uses 0xc5d1de.
			// Every other Disabled value matches that method.
			colorTable.Disabled.OuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x4b4b4b), Color.Empty);
			colorTable.Disabled.SplitBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Disabled.SplitBorderLight = new LinearGradientColorTable(Color.Empty, Color.Empty);
			colorTable.Disabled.Text = colorFactory.GetColor(0x8d8d8d);

			return colorTable;
		}
		/// <summary>
		/// Each of the four ribbon tab group builders fills the same four properties. The
		/// background fades from Transparent into a color, the highlight fades from a tinted color
		/// to Transparent, the border is DarkGray and the text comes from GetColor(0xffffff). Only
		/// the two background colors and the highlight alpha vary between them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Office2007RibbonTabGroupColorTable CreateRibbonTabGroupColorTable(ColorFactory colorFactory)
		{
			Office2007RibbonTabGroupColorTable colorTable = new Office2007RibbonTabGroupColorTable();

			colorTable.Background = new LinearGradientColorTable(Color.Transparent, colorFactory.GetColor(0xA0A0A0));
			// FromArgb(64, ...) overrides the alpha of whatever the factory returns. The highlight
			// therefore starts at about 25% opacity (64/255) regardless of the factory's alpha.
			colorTable.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, colorFactory.GetColor(0xCDCDCD)), Color.Transparent);
			colorTable.Text = colorFactory.GetColor(0xffffff);
			// The border runs from DarkGray at alpha 16 (about 6%) to alpha 192 (about 75%), so it
			// is barely visible at one end and mostly opaque at the other.
			colorTable.Border = new LinearGradientColorTable(Color.FromArgb(16, Color.DarkGray), Color.FromArgb(192, Color.DarkGray));

			return colorTable;
		}
		/// <summary>
		/// Same layout as CreateRibbonTabGroupColorTable, with a different background and highlight
		/// color pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Office2007RibbonTabGroupColorTable CreateRibbonTabGroupAlternateColorTable(ColorFactory colorFactory)
		{
			Office2007RibbonTabGroupColorTable colorTable = new Office2007RibbonTabGroupColorTable();

			colorTable.Background = new LinearGradientColorTable(Color.Transparent, colorFactory.GetColor(0x90708F));
			colorTable.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, colorFactory.GetColor(0xAF7DA2)), Color.Transparent);
			colorTable.Text = colorFactory.GetColor(0xffffff);
			colorTable.Border = new LinearGradientColorTable(Color.FromArgb(16, Color.DarkGray), Color.FromArgb(192, Color.DarkGray));

			return colorTable;
		}
		/// <summary>
		/// Same four properties, with another background and highlight color pair at the same alpha
		/// 64.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Office2007RibbonTabGroupColorTable CreateRibbonTabGroupPlainColorTable(ColorFactory colorFactory)
		{
			Office2007RibbonTabGroupColorTable colorTable = new Office2007RibbonTabGroupColorTable();

			colorTable.Background = new LinearGradientColorTable(Color.Transparent, colorFactory.GetColor(0x6E9F5D));
			colorTable.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, colorFactory.GetColor(0x6BB954)), Color.Transparent);
			colorTable.Border = new LinearGradientColorTable(Color.FromArgb(16, Color.DarkGray), Color.FromArgb(192, Color.DarkGray));
			colorTable.Text = colorFactory.GetColor(0xffffff);

			return colorTable;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Office2007RibbonTabGroupColorTable CreateRibbonTabGroupHighlightColorTable(ColorFactory colorFactory)
		{
			Office2007RibbonTabGroupColorTable colorTable = new Office2007RibbonTabGroupColorTable();

			colorTable.Background = new LinearGradientColorTable(Color.Transparent, colorFactory.GetColor(0xA69B41));
			// Alpha 255 makes this the only variant whose highlight starts fully opaque; the other
			// three start at 64.
			colorTable.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(255, colorFactory.GetColor(0xFFE300)), Color.Transparent);
			colorTable.Border = new LinearGradientColorTable(Color.FromArgb(16, Color.DarkGray), Color.FromArgb(192, Color.DarkGray));
			colorTable.Text = colorFactory.GetColor(0xffffff);

			return colorTable;
		}
		/// <summary>
		/// Writes into the five state tables already held by colorTable.ScrollBar instead of
		/// creating new ones. colorTable.ScrollBar and its Default, MouseOver, MouseOverControl,
		/// Pressed and Disabled entries, along with their ThumbBackground and TrackBackground
		/// lists, must therefore exist before the call. Default must be filled first, because the
		/// other four states take their Background and Border from it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ConfigureScrollBarColorTable(Office2007ColorTable colorTable, ColorFactory colorFactory)
		{
			// Applying Default Colors
			Office2007ScrollBarStateColorTable stateColorTable = colorTable.ScrollBar.Default;
			stateColorTable.Background = new LinearGradientColorTable(colorFactory.GetColor(0xFCFCFC), colorFactory.GetColor(0xF0F0F0), 0);
			stateColorTable.Border = new LinearGradientColorTable(colorFactory.GetColor(0xebedef), Color.Empty);
			// Among the thumb entries, Default assigns only ThumbSignBackground. Its
			// ThumbBackground and thumb borders keep whatever values the table already had.
			stateColorTable.ThumbSignBackground = new LinearGradientColorTable(colorFactory.GetColor(0x6e7ea6), colorFactory.GetColor(0x424b63), 90);

			// Clearing before AddRange replaces the stops instead of appending to them, so calling
			// this method again on the same table does not pile up duplicate stops. Every blend
			// list below uses the same Clear-then-AddRange pattern.
			stateColorTable.TrackBackground.Clear();
			// Stops run from position 0 to 1. The two entries at 0.5 put different colors at the
			// same point, so the gradient switches between them at the midpoint rather than across
			// a span, forming two bands.
			stateColorTable.TrackBackground.AddRange(new BackgroundColorBlend[] {
				new BackgroundColorBlend(colorFactory.GetColor(0xebeef0), 0),
				new BackgroundColorBlend(colorFactory.GetColor(0xe6e9f0), 0.5f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xd1dae4), 0.5f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xbecadb), 1) });
			stateColorTable.TrackInnerBorder = new LinearGradientColorTable(colorFactory.GetColor(0xe8e9e9), colorFactory.GetColor(0xe9ecf2));
			stateColorTable.TrackOuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x5f6e93), Color.Empty);
			// The track sign fades from 0x606060 at alpha 180 (about 71%) to white at alpha 64.
			// All four non-disabled states use this same pair.
			stateColorTable.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, colorFactory.GetColor(0x606060)), Color.FromArgb(64, Color.White));

			// Mouse Over
			stateColorTable = colorTable.ScrollBar.MouseOver;
			// Taken from Default rather than rebuilt, so MouseOver and the three states after it
			// show the same background and border as Default.
			stateColorTable.Background = colorTable.ScrollBar.Default.Background;
			stateColorTable.Border = colorTable.ScrollBar.Default.Border;

			stateColorTable.ThumbBackground.Clear();
			// Five stops, with the sharp step at 0.4 instead of 0.5. The two 0xaacbf6 entries at
			// 0.4 and 0.7 hold one flat color over that range before fading to the last color at
			// 1.
			stateColorTable.ThumbBackground.AddRange(new BackgroundColorBlend[] {
				new BackgroundColorBlend(colorFactory.GetColor(0xbfd1ea), 0), 
				new BackgroundColorBlend(colorFactory.GetColor(0xcadffa), 0.4f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xaacbf6), 0.4f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xaacbf6), 0.7f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xd3e4fa), 1) });
			stateColorTable.ThumbInnerBorder = new LinearGradientColorTable(colorFactory.GetColor(0xfafcff), colorFactory.GetColor(0xeef4fc));
			stateColorTable.ThumbOuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x8c97a5), colorFactory.GetColor(0x66717f));
			// MouseOver uses its own thumb sign pair. Default, MouseOverControl and Pressed all
			// use 0x6e7ea6 to 0x424b63.
			stateColorTable.ThumbSignBackground = new LinearGradientColorTable(colorFactory.GetColor(0x333c54), colorFactory.GetColor(0x55658d));


			stateColorTable.TrackBackground.Clear();
			stateColorTable.TrackBackground.AddRange(new BackgroundColorBlend[] {
				new BackgroundColorBlend(colorFactory.GetColor(0xbfd1ea), 0), 
				new BackgroundColorBlend(colorFactory.GetColor(0xcadffa), 0.5f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xaacbf6), 0.5f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xD3E4FA), 1) });
			stateColorTable.TrackInnerBorder = new LinearGradientColorTable(colorFactory.GetColor(0xe9e9eb), colorFactory.GetColor(0xfcfdff));
			stateColorTable.TrackOuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x3c6eb0), Color.Empty);
			stateColorTable.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, colorFactory.GetColor(0x606060)), Color.FromArgb(64, Color.White));

			// Mouse Over Control

			stateColorTable = colorTable.ScrollBar.MouseOverControl;
			stateColorTable.Background = colorTable.ScrollBar.Default.Background;
			stateColorTable.Border = colorTable.ScrollBar.Default.Border;

			// MouseOverControl gets its own four-stop thumb blend stepping at 0.5. Its track blend
			// and track outer border repeat Default's values.
			stateColorTable.ThumbBackground.Clear();
			stateColorTable.ThumbBackground.AddRange(new BackgroundColorBlend[] {
				new BackgroundColorBlend(colorFactory.GetColor(0xf4f9ff), 0), 
				new BackgroundColorBlend(colorFactory.GetColor(0xf4f9ff), 0.5f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xCFE1F8), 0.5f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xDFECFC), 1) });
			stateColorTable.ThumbInnerBorder = new LinearGradientColorTable(colorFactory.GetColor(0xfbfdff), Color.Empty);
			stateColorTable.ThumbOuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x8c97a5), colorFactory.GetColor(0x66717f));
			stateColorTable.ThumbSignBackground = new LinearGradientColorTable(colorFactory.GetColor(0x6e7ea6), colorFactory.GetColor(0x424b63));

			stateColorTable.TrackBackground.Clear();
			stateColorTable.TrackBackground.AddRange(new BackgroundColorBlend[] {
				new BackgroundColorBlend(colorFactory.GetColor(0xebeef0), 0), 
				new BackgroundColorBlend(colorFactory.GetColor(0xe6e9f0), 0.5f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xd1dae4), 0.5f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xbecadb), 1) });
			stateColorTable.TrackInnerBorder = new LinearGradientColorTable(colorFactory.GetColor(0xe8e9e9), colorFactory.GetColor(0xe9edf2));
			stateColorTable.TrackOuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x5f6e93), Color.Empty);
			stateColorTable.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, colorFactory.GetColor(0x606060)), Color.FromArgb(64, Color.White));

			// Pressed

			stateColorTable = colorTable.ScrollBar.Pressed;
			stateColorTable.Background = colorTable.ScrollBar.Default.Background;
			stateColorTable.Border = colorTable.ScrollBar.Default.Border;

			stateColorTable.ThumbBackground.Clear();
			// Pressed moves the thumb's sharp step to 0.6, with both stops at that position.
			stateColorTable.ThumbBackground.AddRange(new BackgroundColorBlend[] {
				new BackgroundColorBlend(colorFactory.GetColor(0xe6e9ec), 0), 
				new BackgroundColorBlend(colorFactory.GetColor(0xe2e4e6), 0.6f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xc3cad2), 0.6f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xd7dce1), 1) });
			stateColorTable.ThumbInnerBorder = new LinearGradientColorTable(colorFactory.GetColor(0xf5f7f8), Color.Empty);
			stateColorTable.ThumbOuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x8c97a5), colorFactory.GetColor(0x65707f));
			stateColorTable.ThumbSignBackground = new LinearGradientColorTable(colorFactory.GetColor(0x6e7ea6), colorFactory.GetColor(0x424b63));

			// Pressed gives the track its own blend, still stepping at 0.5, with outer border
			// 0x17498a.
			stateColorTable.TrackBackground.Clear();
			stateColorTable.TrackBackground.AddRange(new BackgroundColorBlend[] {
				new BackgroundColorBlend(colorFactory.GetColor(0x9ebee9), 0), 
				new BackgroundColorBlend(colorFactory.GetColor(0xabccf6), 0.5f), 
				new BackgroundColorBlend(colorFactory.GetColor(0x6ea6f0), 0.5f), 
				new BackgroundColorBlend(colorFactory.GetColor(0xb5d1f7), 1) });
			stateColorTable.TrackInnerBorder = new LinearGradientColorTable(colorFactory.GetColor(0xc2d3e7), colorFactory.GetColor(0xddebfb));
			stateColorTable.TrackOuterBorder = new LinearGradientColorTable(colorFactory.GetColor(0x17498a), Color.Empty);
			stateColorTable.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, colorFactory.GetColor(0x606060)), Color.FromArgb(64, Color.White));

			// Disabled

			stateColorTable = colorTable.ScrollBar.Disabled;
			stateColorTable.Background = colorTable.ScrollBar.Default.Background;
			stateColorTable.Border = colorTable.ScrollBar.Default.Border;
			// Disabled clears ThumbBackground and TrackBackground without adding stops, so both
			// blend lists stay empty. Its borders and track sign use the parameterless
			// constructor, and only ThumbSignBackground gets factory colors.
			stateColorTable.ThumbBackground.Clear();
			stateColorTable.ThumbInnerBorder = new LinearGradientColorTable();
			stateColorTable.ThumbOuterBorder = new LinearGradientColorTable();
			stateColorTable.ThumbSignBackground = new LinearGradientColorTable(colorFactory.GetColor(0xbfcff7), colorFactory.GetColor(0x727c94));

			stateColorTable.TrackBackground.Clear();
			stateColorTable.TrackInnerBorder = new LinearGradientColorTable();
			stateColorTable.TrackOuterBorder = new LinearGradientColorTable();
			stateColorTable.TrackSignBackground = new LinearGradientColorTable();
		}
		#endregion
	}
}
