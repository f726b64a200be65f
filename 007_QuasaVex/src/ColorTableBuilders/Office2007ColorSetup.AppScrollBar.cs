/*
 * Fills the scroll bar part of an Office2007ColorTable with one of three fixed palettes. Each
 * method writes the five state tables of AppScrollBar in the same order: Default, MouseOver,
 * MouseOverControl, Pressed and Disabled. Colors come from factory.GetColor, from Color.FromArgb
 * applied to such a color or to white, or are Color.Empty. They are stored either as
 * LinearGradientColorTable values or as BackgroundColorBlend stops in a list. Default is written
 * first because the four later states read its Background, Border and track values. Within
 * MouseOver and Pressed the thumb stops are filled before the track list copies them.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using QuasaVex;
using QuasaVex.Rendering;

namespace ColorTableBuilders
{
	internal partial class Office2007ColorSetup
	{
		/// <summary>
		/// Writes the blue palette into table.AppScrollBar. The method reads each state object from
		/// AppScrollBar and sets members on it. It never replaces the state objects themselves, so
		/// they have to be reachable through table before the call. NoInlining tells the JIT to
		/// keep this as a separate call rather than merge it into a caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplyBlueTheme(Office2007ColorTable table, ColorFactory factory)
		{
			// Default is set first because the MouseOver, MouseOverControl, Pressed and Disabled
			// blocks below read its Background, Border and track entries. If this block ran later,
			// those states would pick up whatever Default held beforehand.
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable = table.AppScrollBar.Default;
			// Background here spans two colors and passes an explicit third argument of 0, while
			// Border below holds a single color. The silver and black methods use a single color
			// for both.
			office2007ScrollBarStateColorTable.Background = new LinearGradientColorTable(factory.GetColor(9810130), factory.GetColor(8166337), 0);
			office2007ScrollBarStateColorTable.Border = new LinearGradientColorTable(factory.GetColor(11718902));
			// Default, MouseOver and Pressed use this same two-color pair with the third argument
			// 90. MouseOverControl is the only blue state with a different thumb sign pair.
			office2007ScrollBarStateColorTable.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(7241382), factory.GetColor(4344675), 90);
			// Clearing before AddRange leaves the list holding exactly the six stops below, even
			// if an earlier call, such as another theme method, already filled it. Without the
			// Clear, the new stops would be appended after the old ones.
			office2007ScrollBarStateColorTable.TrackBackground.Clear();
			// Each stop pairs a color with a position from 0 to 1, listed in rising order. The
			// positions run 0, 0.4, 0.4, 0.8, 0.8 and 1. The two 0.4 entries carry different
			// colors, giving two colors at one point, while the two 0.8 entries repeat the same
			// color.
			office2007ScrollBarStateColorTable.TrackBackground.AddRange(new BackgroundColorBlend[6]
			{
				new BackgroundColorBlend(factory.GetColor(14935527), 0f),
				new BackgroundColorBlend(factory.GetColor(14936560), 0.4f),
				new BackgroundColorBlend(factory.GetColor(13161697), 0.4f),
				new BackgroundColorBlend(factory.GetColor(11977944), 0.8f),
				new BackgroundColorBlend(factory.GetColor(11977944), 0.8f),
				new BackgroundColorBlend(factory.GetColor(14804975), 1f)
			});
			// The inner border starts at the first track stop's color and ends at the last stop's
			// color, matching the two ends of the track list above.
			office2007ScrollBarStateColorTable.TrackInnerBorder = new LinearGradientColorTable(factory.GetColor(14935527), factory.GetColor(14804975));
			// Only the outer border's first color comes from the factory; the second is
			// Color.Empty, the default Color value.
			office2007ScrollBarStateColorTable.TrackOuterBorder = new LinearGradientColorTable(factory.GetColor(5859729), Color.Empty);
			// Color.FromArgb(180, c) keeps the red, green and blue of c but sets alpha to 180 out
			// of 255. The end color is white at alpha 64, so both ends of this sign gradient are
			// partly transparent.
			office2007ScrollBarStateColorTable.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, factory.GetColor(9146000)), Color.FromArgb(64, Color.White));
			// MouseOver takes Background and Border from Default, which is why Default must
			// already be set. Its thumb values are built next, and its track values are then taken
			// from them.
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable2 = table.AppScrollBar.MouseOver;
			office2007ScrollBarStateColorTable2.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable2.Border = table.AppScrollBar.Default.Border;
			office2007ScrollBarStateColorTable2.ThumbBackground.Clear();
			// There are five thumb stops at 0, 0.4, 0.4, 0.7 and 1. The two 0.4 entries differ in
			// color, while the second 0.4 entry and the 0.7 entry share a color.
			office2007ScrollBarStateColorTable2.ThumbBackground.AddRange(new BackgroundColorBlend[5]
			{
				new BackgroundColorBlend(factory.GetColor(12571114), 0f),
				new BackgroundColorBlend(factory.GetColor(13295610), 0.4f),
				new BackgroundColorBlend(factory.GetColor(11193334), 0.4f),
				new BackgroundColorBlend(factory.GetColor(11193334), 0.7f),
				new BackgroundColorBlend(factory.GetColor(13886714), 1f)
			});
			office2007ScrollBarStateColorTable2.ThumbInnerBorder = new LinearGradientColorTable(factory.GetColor(15329771), factory.GetColor(16580095));
			office2007ScrollBarStateColorTable2.ThumbOuterBorder = new LinearGradientColorTable(factory.GetColor(3960496), Color.Empty);
			office2007ScrollBarStateColorTable2.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(7241382), factory.GetColor(4344675), 90);
			office2007ScrollBarStateColorTable2.TrackBackground.Clear();
			// The track copies the thumb stops filled just above, so the AddRange must stay before
			// this line. If this copy ran first, the track would receive the thumb list's earlier
			// contents.
			office2007ScrollBarStateColorTable2.TrackBackground.CopyFrom(office2007ScrollBarStateColorTable2.ThumbBackground);
			// MouseOver's track borders take the thumb border values, so thumb and track share
			// border colors in this state.
			office2007ScrollBarStateColorTable2.TrackInnerBorder = office2007ScrollBarStateColorTable2.ThumbInnerBorder;
			office2007ScrollBarStateColorTable2.TrackOuterBorder = office2007ScrollBarStateColorTable2.ThumbOuterBorder;
			// This follows the same pattern as Default's track sign, alpha 180 over a factory
			// color fading to white at 64, but with a different base color.
			office2007ScrollBarStateColorTable2.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, factory.GetColor(8226450)), Color.FromArgb(64, Color.White));
			// MouseOverControl builds its thumb from Default's track values, so Default's track
			// stops and borders must already be set when this block runs.
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable3 = table.AppScrollBar.MouseOverControl;
			office2007ScrollBarStateColorTable3.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable3.Border = table.AppScrollBar.Default.Border;
			office2007ScrollBarStateColorTable3.ThumbBackground.Clear();
			// The thumb list copies Default.TrackBackground, so in this state the thumb gets the
			// same stops as the Default track: six entries in the blue palette.
			office2007ScrollBarStateColorTable3.ThumbBackground.CopyFrom(table.AppScrollBar.Default.TrackBackground);
			office2007ScrollBarStateColorTable3.ThumbInnerBorder = table.AppScrollBar.Default.TrackInnerBorder;
			office2007ScrollBarStateColorTable3.ThumbOuterBorder = table.AppScrollBar.Default.TrackOuterBorder;
			// This sign pair is given without a third argument, unlike the thumb sign pairs built
			// with 90 for Default, MouseOver and Pressed in this method.
			office2007ScrollBarStateColorTable3.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(5596557), factory.GetColor(3357780));
			office2007ScrollBarStateColorTable3.TrackBackground.Clear();
			// The whole track section, meaning stops, inner and outer borders and sign, is taken
			// from Default. As a result, this state's track matches the Default track.
			office2007ScrollBarStateColorTable3.TrackBackground.CopyFrom(table.AppScrollBar.Default.TrackBackground);
			office2007ScrollBarStateColorTable3.TrackInnerBorder = table.AppScrollBar.Default.TrackInnerBorder;
			office2007ScrollBarStateColorTable3.TrackOuterBorder = table.AppScrollBar.Default.TrackOuterBorder;
			office2007ScrollBarStateColorTable3.TrackSignBackground = table.AppScrollBar.Default.TrackSignBackground;
			// Pressed follows the MouseOver layout: Background and Border come from Default, the
			// thumb gets its own stops, and the track list is copied from those thumb stops.
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable4 = table.AppScrollBar.Pressed;
			office2007ScrollBarStateColorTable4.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable4.Border = table.AppScrollBar.Default.Border;
			office2007ScrollBarStateColorTable4.ThumbBackground.Clear();
			// These five stops use the same positions as MouseOver's thumb (0, 0.4, 0.4, 0.7 and
			// 1) but with other colors.
			office2007ScrollBarStateColorTable4.ThumbBackground.AddRange(new BackgroundColorBlend[5]
			{
				new BackgroundColorBlend(factory.GetColor(10337767), 0f),
				new BackgroundColorBlend(factory.GetColor(11259126), 0.4f),
				new BackgroundColorBlend(factory.GetColor(7251696), 0.4f),
				new BackgroundColorBlend(factory.GetColor(7251696), 0.7f),
				new BackgroundColorBlend(factory.GetColor(11915767), 1f)
			});
			office2007ScrollBarStateColorTable4.ThumbInnerBorder = new LinearGradientColorTable(factory.GetColor(12768231), factory.GetColor(14543867));
			office2007ScrollBarStateColorTable4.ThumbOuterBorder = new LinearGradientColorTable(factory.GetColor(1526154), Color.Empty);
			office2007ScrollBarStateColorTable4.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(7241382), factory.GetColor(4344675), 90);
			office2007ScrollBarStateColorTable4.TrackBackground.Clear();
			// This copies Pressed's own thumb stops filled just above, so the thumb list again has
			// to be built first.
			office2007ScrollBarStateColorTable4.TrackBackground.CopyFrom(office2007ScrollBarStateColorTable4.ThumbBackground);
			// Unlike MouseOver, the track borders are built as new tables rather than assigned
			// from the thumb borders. They are built from the same GetColor arguments as the thumb
			// borders.
			office2007ScrollBarStateColorTable4.TrackInnerBorder = new LinearGradientColorTable(factory.GetColor(12768231), factory.GetColor(14543867));
			office2007ScrollBarStateColorTable4.TrackOuterBorder = new LinearGradientColorTable(factory.GetColor(1526154), Color.Empty);
			// The track sign base color passed here is the same argument used in the Pressed
			// blocks of the silver and black methods.
			office2007ScrollBarStateColorTable4.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, factory.GetColor(8487297)), Color.FromArgb(64, Color.White));
			// Disabled keeps Default's Background and Border. It empties both stop lists and
			// resets every border and the track sign with the parameterless constructor, so only
			// the thumb sign receives colors.
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable5 = table.AppScrollBar.Disabled;
			office2007ScrollBarStateColorTable5.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable5.Border = table.AppScrollBar.Default.Border;
			// ThumbBackground is cleared and nothing is added, so it ends up empty;
			// TrackBackground is treated the same way below.
			office2007ScrollBarStateColorTable5.ThumbBackground.Clear();
			office2007ScrollBarStateColorTable5.ThumbInnerBorder = new LinearGradientColorTable();
			office2007ScrollBarStateColorTable5.ThumbOuterBorder = new LinearGradientColorTable();
			// This thumb sign pair has no third argument and uses the same GetColor arguments in
			// all three theme methods.
			office2007ScrollBarStateColorTable5.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(12570615), factory.GetColor(7502996));
			office2007ScrollBarStateColorTable5.TrackBackground.Clear();
			office2007ScrollBarStateColorTable5.TrackInnerBorder = new LinearGradientColorTable();
			office2007ScrollBarStateColorTable5.TrackOuterBorder = new LinearGradientColorTable();
			office2007ScrollBarStateColorTable5.TrackSignBackground = new LinearGradientColorTable();
		}

		/// <summary>
		/// Writes the silver palette with the same state order and copy rules as ApplyBlueTheme, so
		/// Default must again be set first. What differs is the colors, the number of stops in the
		/// Default track, and the argument forms of a few tables.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplySilverTheme(Office2007ColorTable table, ColorFactory factory)
		{
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable = table.AppScrollBar.Default;
			// Background and Border are both single-color tables here, whereas the blue method
			// gives Background two colors.
			office2007ScrollBarStateColorTable.Background = new LinearGradientColorTable(factory.GetColor(11843519));
			office2007ScrollBarStateColorTable.Border = new LinearGradientColorTable(factory.GetColor(10330022));
			office2007ScrollBarStateColorTable.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(8225934), factory.GetColor(4935509), 90);
			office2007ScrollBarStateColorTable.TrackBackground.Clear();
			// There are four stops at 0, 0.4, 0.4 and 1, and the two 0.4 entries carry different
			// colors. MouseOverControl later copies this list into its thumb and its track, so
			// both of those get these four stops.
			office2007ScrollBarStateColorTable.TrackBackground.AddRange(new BackgroundColorBlend[4]
			{
				new BackgroundColorBlend(factory.GetColor(16119286), 0f),
				new BackgroundColorBlend(factory.GetColor(15395564), 0.4f),
				new BackgroundColorBlend(factory.GetColor(14343133), 0.4f),
				new BackgroundColorBlend(factory.GetColor(12698053), 1f)
			});
			office2007ScrollBarStateColorTable.TrackInnerBorder = new LinearGradientColorTable(factory.GetColor(16382457), factory.GetColor(13619154));
			office2007ScrollBarStateColorTable.TrackOuterBorder = new LinearGradientColorTable(factory.GetColor(7237491), Color.Empty);
			// This uses the same alpha 180 and white-at-64 pattern as the blue method. The
			// MouseOver track sign below passes the same GetColor argument, so the two states
			// share sign colors.
			office2007ScrollBarStateColorTable.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, factory.GetColor(7303023)), Color.FromArgb(64, Color.White));
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable2 = table.AppScrollBar.MouseOver;
			office2007ScrollBarStateColorTable2.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable2.Border = table.AppScrollBar.Default.Border;
			office2007ScrollBarStateColorTable2.ThumbBackground.Clear();
			// These use the same five positions as the blue MouseOver thumb, with silver colors.
			office2007ScrollBarStateColorTable2.ThumbBackground.AddRange(new BackgroundColorBlend[5]
			{
				new BackgroundColorBlend(factory.GetColor(14479611), 0f),
				new BackgroundColorBlend(factory.GetColor(13232634), 0.4f),
				new BackgroundColorBlend(factory.GetColor(11131894), 0.4f),
				new BackgroundColorBlend(factory.GetColor(11131894), 0.7f),
				new BackgroundColorBlend(factory.GetColor(9748696), 1f)
			});
			office2007ScrollBarStateColorTable2.ThumbInnerBorder = new LinearGradientColorTable(factory.GetColor(16645887), factory.GetColor(14409183));
			office2007ScrollBarStateColorTable2.ThumbOuterBorder = new LinearGradientColorTable(factory.GetColor(3964849), Color.Empty);
			office2007ScrollBarStateColorTable2.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(8225934), factory.GetColor(4935509), 90);
			office2007ScrollBarStateColorTable2.TrackBackground.Clear();
			// This copies the thumb stops filled just above; keep it after the AddRange.
			office2007ScrollBarStateColorTable2.TrackBackground.CopyFrom(office2007ScrollBarStateColorTable2.ThumbBackground);
			office2007ScrollBarStateColorTable2.TrackInnerBorder = office2007ScrollBarStateColorTable2.ThumbInnerBorder;
			office2007ScrollBarStateColorTable2.TrackOuterBorder = office2007ScrollBarStateColorTable2.ThumbOuterBorder;
			office2007ScrollBarStateColorTable2.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, factory.GetColor(7303023)), Color.FromArgb(64, Color.White));
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable3 = table.AppScrollBar.MouseOverControl;
			office2007ScrollBarStateColorTable3.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable3.Border = table.AppScrollBar.Default.Border;
			office2007ScrollBarStateColorTable3.ThumbBackground.Clear();
			// The thumb copies Default's four track stops, so in this state the thumb list has
			// four entries rather than the five used by MouseOver and Pressed.
			office2007ScrollBarStateColorTable3.ThumbBackground.CopyFrom(table.AppScrollBar.Default.TrackBackground);
			office2007ScrollBarStateColorTable3.ThumbInnerBorder = table.AppScrollBar.Default.TrackInnerBorder;
			office2007ScrollBarStateColorTable3.ThumbOuterBorder = table.AppScrollBar.Default.TrackOuterBorder;
			// Silver MouseOverControl keeps the 90 argument and the same sign colors as Default,
			// which the blue version does not.
			office2007ScrollBarStateColorTable3.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(8225934), factory.GetColor(4935509), 90);
			office2007ScrollBarStateColorTable3.TrackBackground.Clear();
			office2007ScrollBarStateColorTable3.TrackBackground.CopyFrom(table.AppScrollBar.Default.TrackBackground);
			office2007ScrollBarStateColorTable3.TrackInnerBorder = table.AppScrollBar.Default.TrackInnerBorder;
			office2007ScrollBarStateColorTable3.TrackOuterBorder = table.AppScrollBar.Default.TrackOuterBorder;
			// As in the blue method, the track sign is taken straight from Default.
			office2007ScrollBarStateColorTable3.TrackSignBackground = table.AppScrollBar.Default.TrackSignBackground;
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable4 = table.AppScrollBar.Pressed;
			office2007ScrollBarStateColorTable4.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable4.Border = table.AppScrollBar.Default.Border;
			office2007ScrollBarStateColorTable4.ThumbBackground.Clear();
			// These are five stops at 0, 0.4, 0.4, 0.7 and 1 with Pressed colors. The same list is
			// copied into this state's track below.
			office2007ScrollBarStateColorTable4.ThumbBackground.AddRange(new BackgroundColorBlend[5]
			{
				new BackgroundColorBlend(factory.GetColor(12904953), 0f),
				new BackgroundColorBlend(factory.GetColor(10870518), 0.4f),
				new BackgroundColorBlend(factory.GetColor(7326448), 0.4f),
				new BackgroundColorBlend(factory.GetColor(7326448), 0.7f),
				new BackgroundColorBlend(factory.GetColor(6468051), 1f)
			});
			office2007ScrollBarStateColorTable4.ThumbInnerBorder = new LinearGradientColorTable(factory.GetColor(14939644), factory.GetColor(10405849));
			office2007ScrollBarStateColorTable4.ThumbOuterBorder = new LinearGradientColorTable(factory.GetColor(1595786), Color.Empty);
			office2007ScrollBarStateColorTable4.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(8225934), factory.GetColor(4935509), 90);
			office2007ScrollBarStateColorTable4.TrackBackground.Clear();
			// The track copies Pressed's thumb stops, so the AddRange above must come first.
			office2007ScrollBarStateColorTable4.TrackBackground.CopyFrom(office2007ScrollBarStateColorTable4.ThumbBackground);
			// These are new tables built from the same GetColor arguments as the thumb borders, as
			// in the blue Pressed block.
			office2007ScrollBarStateColorTable4.TrackInnerBorder = new LinearGradientColorTable(factory.GetColor(14939644), factory.GetColor(10405849));
			office2007ScrollBarStateColorTable4.TrackOuterBorder = new LinearGradientColorTable(factory.GetColor(1595786), Color.Empty);
			office2007ScrollBarStateColorTable4.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, factory.GetColor(8487297)), Color.FromArgb(64, Color.White));
			// This Disabled block matches the blue one argument for argument: Default's Background
			// and Border, empty stop lists, parameterless borders, and one thumb sign pair.
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable5 = table.AppScrollBar.Disabled;
			office2007ScrollBarStateColorTable5.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable5.Border = table.AppScrollBar.Default.Border;
			office2007ScrollBarStateColorTable5.ThumbBackground.Clear();
			office2007ScrollBarStateColorTable5.ThumbInnerBorder = new LinearGradientColorTable();
			office2007ScrollBarStateColorTable5.ThumbOuterBorder = new LinearGradientColorTable();
			// These are the same GetColor arguments as the blue Disabled thumb sign, so this pair
			// does not change between themes.
			office2007ScrollBarStateColorTable5.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(12570615), factory.GetColor(7502996));
			office2007ScrollBarStateColorTable5.TrackBackground.Clear();
			office2007ScrollBarStateColorTable5.TrackInnerBorder = new LinearGradientColorTable();
			office2007ScrollBarStateColorTable5.TrackOuterBorder = new LinearGradientColorTable();
			office2007ScrollBarStateColorTable5.TrackSignBackground = new LinearGradientColorTable();
		}

		/// <summary>
		/// Writes the black palette with the same order and copy rules as the other two methods.
		/// Only a few arguments differ from ApplySilverTheme. In Default these are the Background,
		/// Border, thumb sign, first track stop and track outer border. Elsewhere they are the
		/// thumb sign colors of MouseOver and MouseOverControl.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplyBlackTheme(Office2007ColorTable table, ColorFactory factory)
		{
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable = table.AppScrollBar.Default;
			// Background and Border are single colors, as in the silver method.
			office2007ScrollBarStateColorTable.Background = new LinearGradientColorTable(factory.GetColor(4210752));
			office2007ScrollBarStateColorTable.Border = new LinearGradientColorTable(factory.GetColor(6447714));
			// This method uses three thumb sign pairs: this one for Default, a second for
			// MouseOver and MouseOverControl, and a third for Pressed.
			office2007ScrollBarStateColorTable.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(13290186), factory.GetColor(7960953), 90);
			office2007ScrollBarStateColorTable.TrackBackground.Clear();
			// There are four stops at 0, 0.4, 0.4 and 1, and only the first color differs from the
			// silver list. MouseOverControl later copies this list into both its thumb and its
			// track.
			office2007ScrollBarStateColorTable.TrackBackground.AddRange(new BackgroundColorBlend[4]
			{
				new BackgroundColorBlend(factory.GetColor(16382457), 0f),
				new BackgroundColorBlend(factory.GetColor(15395564), 0.4f),
				new BackgroundColorBlend(factory.GetColor(14343133), 0.4f),
				new BackgroundColorBlend(factory.GetColor(12698053), 1f)
			});
			office2007ScrollBarStateColorTable.TrackInnerBorder = new LinearGradientColorTable(factory.GetColor(16382457), factory.GetColor(13619154));
			office2007ScrollBarStateColorTable.TrackOuterBorder = new LinearGradientColorTable(factory.GetColor(3092271), Color.Empty);
			// This is the same track sign argument as silver Default, and the MouseOver block
			// below passes it again.
			office2007ScrollBarStateColorTable.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, factory.GetColor(7303023)), Color.FromArgb(64, Color.White));
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable2 = table.AppScrollBar.MouseOver;
			office2007ScrollBarStateColorTable2.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable2.Border = table.AppScrollBar.Default.Border;
			office2007ScrollBarStateColorTable2.ThumbBackground.Clear();
			// These five thumb stops use the same arguments as the silver MouseOver thumb.
			office2007ScrollBarStateColorTable2.ThumbBackground.AddRange(new BackgroundColorBlend[5]
			{
				new BackgroundColorBlend(factory.GetColor(14479611), 0f),
				new BackgroundColorBlend(factory.GetColor(13232634), 0.4f),
				new BackgroundColorBlend(factory.GetColor(11131894), 0.4f),
				new BackgroundColorBlend(factory.GetColor(11131894), 0.7f),
				new BackgroundColorBlend(factory.GetColor(9748696), 1f)
			});
			office2007ScrollBarStateColorTable2.ThumbInnerBorder = new LinearGradientColorTable(factory.GetColor(16645887), factory.GetColor(14409183));
			office2007ScrollBarStateColorTable2.ThumbOuterBorder = new LinearGradientColorTable(factory.GetColor(3964849), Color.Empty);
			office2007ScrollBarStateColorTable2.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(8618883), factory.GetColor(5131854), 90);
			office2007ScrollBarStateColorTable2.TrackBackground.Clear();
			// The track copies the thumb stops just added, so the AddRange above must run first.
			office2007ScrollBarStateColorTable2.TrackBackground.CopyFrom(office2007ScrollBarStateColorTable2.ThumbBackground);
			office2007ScrollBarStateColorTable2.TrackInnerBorder = office2007ScrollBarStateColorTable2.ThumbInnerBorder;
			office2007ScrollBarStateColorTable2.TrackOuterBorder = office2007ScrollBarStateColorTable2.ThumbOuterBorder;
			office2007ScrollBarStateColorTable2.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, factory.GetColor(7303023)), Color.FromArgb(64, Color.White));
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable3 = table.AppScrollBar.MouseOverControl;
			office2007ScrollBarStateColorTable3.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable3.Border = table.AppScrollBar.Default.Border;
			office2007ScrollBarStateColorTable3.ThumbBackground.Clear();
			// The thumb copies Default's four track stops and the next two lines take Default's
			// track borders, so Default has to be complete before this block.
			office2007ScrollBarStateColorTable3.ThumbBackground.CopyFrom(table.AppScrollBar.Default.TrackBackground);
			office2007ScrollBarStateColorTable3.ThumbInnerBorder = table.AppScrollBar.Default.TrackInnerBorder;
			office2007ScrollBarStateColorTable3.ThumbOuterBorder = table.AppScrollBar.Default.TrackOuterBorder;
			office2007ScrollBarStateColorTable3.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(8618883), factory.GetColor(5131854), 90);
			office2007ScrollBarStateColorTable3.TrackBackground.Clear();
			// The track stops, borders and sign below all come from Default, matching the other
			// two methods.
			office2007ScrollBarStateColorTable3.TrackBackground.CopyFrom(table.AppScrollBar.Default.TrackBackground);
			office2007ScrollBarStateColorTable3.TrackInnerBorder = table.AppScrollBar.Default.TrackInnerBorder;
			office2007ScrollBarStateColorTable3.TrackOuterBorder = table.AppScrollBar.Default.TrackOuterBorder;
			office2007ScrollBarStateColorTable3.TrackSignBackground = table.AppScrollBar.Default.TrackSignBackground;
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable4 = table.AppScrollBar.Pressed;
			office2007ScrollBarStateColorTable4.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable4.Border = table.AppScrollBar.Default.Border;
			office2007ScrollBarStateColorTable4.ThumbBackground.Clear();
			// These use the same stop arguments as the silver Pressed thumb.
			office2007ScrollBarStateColorTable4.ThumbBackground.AddRange(new BackgroundColorBlend[5]
			{
				new BackgroundColorBlend(factory.GetColor(12904953), 0f),
				new BackgroundColorBlend(factory.GetColor(10870518), 0.4f),
				new BackgroundColorBlend(factory.GetColor(7326448), 0.4f),
				new BackgroundColorBlend(factory.GetColor(7326448), 0.7f),
				new BackgroundColorBlend(factory.GetColor(6468051), 1f)
			});
			office2007ScrollBarStateColorTable4.ThumbInnerBorder = new LinearGradientColorTable(factory.GetColor(14939644), factory.GetColor(10405849));
			office2007ScrollBarStateColorTable4.ThumbOuterBorder = new LinearGradientColorTable(factory.GetColor(1595786), Color.Empty);
			// Pressed's thumb sign uses a different pair from MouseOver's; it uses the same
			// arguments as the silver thumb sign.
			office2007ScrollBarStateColorTable4.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(8225934), factory.GetColor(4935509), 90);
			office2007ScrollBarStateColorTable4.TrackBackground.Clear();
			// Pressed's track copies the thumb stops filled just above, so the order of these two
			// steps matters.
			office2007ScrollBarStateColorTable4.TrackBackground.CopyFrom(office2007ScrollBarStateColorTable4.ThumbBackground);
			office2007ScrollBarStateColorTable4.TrackInnerBorder = new LinearGradientColorTable(factory.GetColor(14939644), factory.GetColor(10405849));
			office2007ScrollBarStateColorTable4.TrackOuterBorder = new LinearGradientColorTable(factory.GetColor(1595786), Color.Empty);
			office2007ScrollBarStateColorTable4.TrackSignBackground = new LinearGradientColorTable(Color.FromArgb(180, factory.GetColor(8487297)), Color.FromArgb(64, Color.White));
			// Disabled repeats the blue and silver Disabled blocks exactly.
			Office2007ScrollBarStateColorTable office2007ScrollBarStateColorTable5 = table.AppScrollBar.Disabled;
			office2007ScrollBarStateColorTable5.Background = table.AppScrollBar.Default.Background;
			office2007ScrollBarStateColorTable5.Border = table.AppScrollBar.Default.Border;
			office2007ScrollBarStateColorTable5.ThumbBackground.Clear();
			office2007ScrollBarStateColorTable5.ThumbInnerBorder = new LinearGradientColorTable();
			office2007ScrollBarStateColorTable5.ThumbOuterBorder = new LinearGradientColorTable();
			office2007ScrollBarStateColorTable5.ThumbSignBackground = new LinearGradientColorTable(factory.GetColor(12570615), factory.GetColor(7502996));
			office2007ScrollBarStateColorTable5.TrackBackground.Clear();
			office2007ScrollBarStateColorTable5.TrackInnerBorder = new LinearGradientColorTable();
			office2007ScrollBarStateColorTable5.TrackOuterBorder = new LinearGradientColorTable();
			// After this line neither stop list in Disabled holds any entries, and all four
			// borders plus the track sign are parameterless tables.
			office2007ScrollBarStateColorTable5.TrackSignBackground = new LinearGradientColorTable();
		}
	}
}
