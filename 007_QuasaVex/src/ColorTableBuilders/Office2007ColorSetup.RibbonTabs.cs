/*
 * Builds Office 2007 style color tables for a ribbon bar, for tab items in four palettes and for
 * button items. Each static factory creates a new table, fills its per-state sub-tables with
 * two-stop gradient pairs and text colors, and returns it. Almost every color comes from the
 * supplied ColorFactory. The methods share no fields, so each call produces its own objects. The
 * silver button builder starts from CreateButtonItemColors and overrides parts of its result, and
 * both full button builders finish by passing the completed table to ApplyAltExpandColors.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using QuasaVex.Rendering;

namespace ColorTableBuilders
{
    /// <summary>
    /// Builds the Office 2007 style color tables.
    /// </summary>
    internal partial class Office2007ColorSetup
    {
        #region Public Implementation

        /// <summary>
        /// Generates a new ribbon bar color table.
        /// </summary>
        /// <param name="cf">An instance of ColorFactory used to parse colors into Color structure.</param>
        /// <returns>The generated color table.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Office2007RibbonBarStateColorTable CreateRibbonBarColors(ColorFactory cf)
        {
            // The ribbon bar table is filled field by field and returned. The factory takes no
            // size or theme input, so every caller gets identical values.
            Office2007RibbonBarStateColorTable tableApplicationRibbonBar = new Office2007RibbonBarStateColorTable();

            // Fixed at 15 for every table built here. Changing it changes every ribbon bar
            // produced by this factory.
            tableApplicationRibbonBar.TopBackgroundHeight = 15;
            tableApplicationRibbonBar.OuterBorder = new LinearGradientColorTable(cf.GetColor(8158332), cf.GetColor(12237498));
            // FromArgb(64, White) keeps white's RGB with alpha 64 of 255, about a quarter opaque,
            // and fades to Transparent (alpha 0). It is computed directly rather than through cf
            // because it needs an explicit alpha.
            tableApplicationRibbonBar.InnerBorder = new LinearGradientColorTable(Color.FromArgb(64, Color.White), Color.Transparent);
            tableApplicationRibbonBar.TopBackground = new LinearGradientColorTable(cf.GetColor(12632256), cf.GetColor(11383224));
            tableApplicationRibbonBar.BottomBackground = new LinearGradientColorTable(cf.GetColor(10396588), cf.GetColor(14014424));
            // The second stop is Color.Empty, not Color.Transparent. Both have alpha 0, but only
            // Empty reports IsEmpty as true, so a consumer can tell an unset stop from a
            // deliberate transparent one.
            tableApplicationRibbonBar.TitleBackground = new LinearGradientColorTable(cf.GetColor(12763842), Color.Empty);
            // Title text is left as Color.Empty instead of a cf color, so IsEmpty on it is true.
            tableApplicationRibbonBar.TitleText = Color.Empty;

            return tableApplicationRibbonBar;
        }

        /// <summary>
        /// Generates a new blue tab item color table.
        /// </summary>
        /// <param name="cf">An instance of ColorFactory used to parse colors into Color structure.</param>
        /// <returns>The generated color table.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Office2007RibbonTabItemColorTable CreateBlueRibbonTabItemColors(ColorFactory cf)
        {
            // Only Default.Text, Selected, SelectedMouseOver and MouseOver are written. Any other
            // state keeps whatever the new tab table starts with.
            Office2007RibbonTabItemColorTable tableTab = new Office2007RibbonTabItemColorTable();
            // Default is not replaced with a fresh state table. Only its Text is written, on the
            // instance the new tab table already holds.
            tableTab.Default.Text = cf.GetColor(0xffffff);

            // Selected gets a fresh state table, so any field not assigned below keeps that new
            // object's initial value rather than one set elsewhere.
            tableTab.Selected = new Office2007RibbonTabItemStateColorTable();

            tableTab.Selected.Background = new LinearGradientColorTable(cf.GetColor(15658735), cf.GetColor(13554393));
            tableTab.Selected.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, Color.White), Color.Transparent);
            tableTab.Selected.InnerBorder = new LinearGradientColorTable(cf.GetColor(15988213), cf.GetColor(12121852));
            // Both stops are the same value, so this border has no visible gradient and draws as
            // one solid color.
            tableTab.Selected.OuterBorder = new LinearGradientColorTable(cf.GetColor(12500670), cf.GetColor(12500670));
            // Selected states use the 0x000000 literal for text, while Default and MouseOver use
            // 0xffffff.
            tableTab.Selected.Text = cf.GetColor(0x000000);

            tableTab.SelectedMouseOver = new Office2007RibbonTabItemStateColorTable();
            tableTab.SelectedMouseOver.Background = new LinearGradientColorTable(cf.GetColor(15593199), cf.GetColor(13291478));
            // Alpha 92 (about 36%) gives the hovered selected tab a stronger white highlight than
            // the plain selected tab's alpha 64.
            tableTab.SelectedMouseOver.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(92, Color.White), Color.Transparent);
            tableTab.SelectedMouseOver.InnerBorder = new LinearGradientColorTable(cf.GetColor(16444354), cf.GetColor(16777149));
            tableTab.SelectedMouseOver.OuterBorder = new LinearGradientColorTable(cf.GetColor(15252338), cf.GetColor(16699742));
            tableTab.SelectedMouseOver.Text = cf.GetColor(0x000000);

            tableTab.MouseOver = new Office2007RibbonTabItemStateColorTable();
            tableTab.MouseOver.Background = new LinearGradientColorTable(cf.GetColor(9737106), cf.GetColor(9339471));
            // Unlike the selected states, the hover highlight starts from a cf color rather than
            // translucent white, then fades to Transparent.
            tableTab.MouseOver.BackgroundHighlight = new LinearGradientColorTable(cf.GetColor(15581735), Color.Transparent);
            tableTab.MouseOver.InnerBorder = new LinearGradientColorTable(cf.GetColor(9934485), cf.GetColor(9667917));
            tableTab.MouseOver.OuterBorder = new LinearGradientColorTable(cf.GetColor(9868949), cf.GetColor(11577734));
            // Hover text matches Default text (0xffffff), so only the selected states switch to
            // 0x000000.
            tableTab.MouseOver.Text = cf.GetColor(0xffffff);

            return tableTab;
        }

        /// <summary>
        /// Generates a new silver tab item color table.
        /// </summary>
        /// <param name="cf">An instance of ColorFactory used to parse colors into Color structure.</param>
        /// <returns>The generated color table.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Office2007RibbonTabItemColorTable CreateSilverRibbonTabItemColors(ColorFactory cf)
        {
            // Follows the same shape as the blue builder: Default text plus three freshly created
            // state tables.
            Office2007RibbonTabItemColorTable tableTab = new Office2007RibbonTabItemColorTable();

            tableTab.Default.Text = cf.GetColor(0xffffff);

            tableTab.Selected = new Office2007RibbonTabItemStateColorTable();

            // The silver selected states share this background pair, so hovering a selected silver
            // tab does not change its fill.
            tableTab.Selected.Background = new LinearGradientColorTable(cf.GetColor(13945058), cf.GetColor(15459826));
            tableTab.Selected.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, Color.White), Color.Transparent);
            tableTab.Selected.InnerBorder = new LinearGradientColorTable(cf.GetColor(14801387), cf.GetColor(13484767));
            tableTab.Selected.OuterBorder = new LinearGradientColorTable(cf.GetColor(12368321), cf.GetColor(12763842));
            tableTab.Selected.Text = cf.GetColor(0x000000);

            tableTab.SelectedMouseOver = new Office2007RibbonTabItemStateColorTable();
            // SelectedMouseOver repeats Selected except for InnerBorder's start value (13022937
            // here against 14801387). That single stop is the only visual change on hover over a
            // selected tab.
            tableTab.SelectedMouseOver.Background = new LinearGradientColorTable(cf.GetColor(13945058), cf.GetColor(15459826));
            tableTab.SelectedMouseOver.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, Color.White), Color.Transparent);
            tableTab.SelectedMouseOver.InnerBorder = new LinearGradientColorTable(cf.GetColor(13022937), cf.GetColor(13484767));
            tableTab.SelectedMouseOver.OuterBorder = new LinearGradientColorTable(cf.GetColor(12368321), cf.GetColor(12763842));
            tableTab.SelectedMouseOver.Text = cf.GetColor(0x000000);

            tableTab.MouseOver = new Office2007RibbonTabItemStateColorTable();
            // The hover state uses its own background pair. Its end value 8352917 is reused as the
            // InnerBorder end so the inner edge meets the fill at the bottom.
            tableTab.MouseOver.Background = new LinearGradientColorTable(cf.GetColor(9145745), cf.GetColor(8352917));
            tableTab.MouseOver.BackgroundHighlight = new LinearGradientColorTable(cf.GetColor(9008797), Color.Transparent);
            tableTab.MouseOver.InnerBorder = new LinearGradientColorTable(cf.GetColor(9079695), cf.GetColor(8352917));
            tableTab.MouseOver.OuterBorder = new LinearGradientColorTable(cf.GetColor(10066074), cf.GetColor(10526370));
            tableTab.MouseOver.Text = cf.GetColor(0xffffff);

            return tableTab;
        }

        /// <summary>
        /// Generates a new olive tab item color table.
        /// </summary>
        /// <param name="cf">An instance of ColorFactory used to parse colors into Color structure.</param>
        /// <returns>The generated color table.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Office2007RibbonTabItemColorTable CreateOliveRibbonTabItemColors(ColorFactory cf)
        {
            // Olive tab colors use the same layout as the other palettes. Selected and MouseOver
            // get new state tables, while SelectedMouseOver is written in place.
            Office2007RibbonTabItemColorTable tableTab = new Office2007RibbonTabItemColorTable();

            tableTab.Default.Text = cf.GetColor(0xffffff);

            // Selected is replaced before any of its fields are set, so the writes below land on
            // this new object.
            tableTab.Selected = new Office2007RibbonTabItemStateColorTable();

            tableTab.Selected.Background = new LinearGradientColorTable(cf.GetColor(12706488), cf.GetColor(14938589));
            tableTab.Selected.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, Color.White), Color.Transparent);
            tableTab.Selected.InnerBorder = new LinearGradientColorTable(cf.GetColor(15004640), cf.GetColor(12115633));
            // The end value 12763842 also ends the silver and yellow Selected outer borders and
            // starts the ribbon bar's TitleBackground, so those edges share one color.
            tableTab.Selected.OuterBorder = new LinearGradientColorTable(cf.GetColor(11583660), cf.GetColor(12763842));
            tableTab.Selected.Text = cf.GetColor(0x000000);

            // Unlike Selected and MouseOver, SelectedMouseOver is not replaced with a new state
            // table here. These writes go to the object the new tab table already holds in that
            // property.
            tableTab.SelectedMouseOver.Background = new LinearGradientColorTable(cf.GetColor(12706488), cf.GetColor(14938589));
            tableTab.SelectedMouseOver.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, Color.White), Color.Transparent);
            // As in silver, this state differs from Selected only in InnerBorder's start (10802326
            // against 15004640). The background, highlight, outer border and text are identical.
            tableTab.SelectedMouseOver.InnerBorder = new LinearGradientColorTable(cf.GetColor(10802326), cf.GetColor(12115633));
            tableTab.SelectedMouseOver.OuterBorder = new LinearGradientColorTable(cf.GetColor(11583660), cf.GetColor(12763842));
            tableTab.SelectedMouseOver.Text = cf.GetColor(0x000000);


            // MouseOver is recreated, so its fields start from a fresh state table.
            tableTab.MouseOver = new Office2007RibbonTabItemStateColorTable();
            tableTab.MouseOver.Background = new LinearGradientColorTable(cf.GetColor(9015431), cf.GetColor(6656600));
            // The highlight starts from a cf color and fades to Transparent, matching the pattern
            // of the other palettes' hover states.
            tableTab.MouseOver.BackgroundHighlight = new LinearGradientColorTable(cf.GetColor(7118172), Color.Transparent);
            tableTab.MouseOver.InnerBorder = new LinearGradientColorTable(cf.GetColor(8883334), cf.GetColor(6656599));
            tableTab.MouseOver.OuterBorder = new LinearGradientColorTable(cf.GetColor(9935255), cf.GetColor(10331035));
            tableTab.MouseOver.Text = cf.GetColor(0xffffff);

            return tableTab;

        }
        /// <summary>
        /// Generates a new yellow tab item color table.
        /// </summary>
        /// <param name="cf">An instance of ColorFactory used to parse colors into Color structure.</param>
        /// <returns>The generated color table.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Office2007RibbonTabItemColorTable CreateYellowRibbonTabItemColors(ColorFactory cf)
        {
            // Yellow follows the blue and silver pattern: Default text, then Selected,
            // SelectedMouseOver and MouseOver each built on a fresh state table.
            Office2007RibbonTabItemColorTable tableTab = new Office2007RibbonTabItemColorTable();

            tableTab.Default.Text = cf.GetColor(0xffffff);

            tableTab.Selected = new Office2007RibbonTabItemStateColorTable();
            // The selected and hovered-selected states share this background pair, so hovering a
            // selected yellow tab leaves its fill unchanged.
            tableTab.Selected.Background = new LinearGradientColorTable(cf.GetColor(16774559), cf.GetColor(16775893));
            tableTab.Selected.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, Color.White), Color.Transparent);
            tableTab.Selected.InnerBorder = new LinearGradientColorTable(cf.GetColor(16776150), cf.GetColor(16577429));
            tableTab.Selected.OuterBorder = new LinearGradientColorTable(cf.GetColor(13289387), cf.GetColor(12763842));
            tableTab.Selected.Text = cf.GetColor(0x000000);

            tableTab.SelectedMouseOver = new Office2007RibbonTabItemStateColorTable();
            tableTab.SelectedMouseOver.Background = new LinearGradientColorTable(cf.GetColor(16774559), cf.GetColor(16775893));
            tableTab.SelectedMouseOver.BackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, Color.White), Color.Transparent);
            // The only difference from Selected is InnerBorder's start (16773233 against
            // 16776150). Every other field of this state repeats the Selected values.
            tableTab.SelectedMouseOver.InnerBorder = new LinearGradientColorTable(cf.GetColor(16773233), cf.GetColor(16577429));
            tableTab.SelectedMouseOver.OuterBorder = new LinearGradientColorTable(cf.GetColor(13289387), cf.GetColor(12763842));
            tableTab.SelectedMouseOver.Text = cf.GetColor(0x000000);

            tableTab.MouseOver = new Office2007RibbonTabItemStateColorTable();
            // Hover colors give an unselected tab its own fill, highlight and borders. The text
            // returns to the Default literal 0xffffff.
            tableTab.MouseOver.Background = new LinearGradientColorTable(cf.GetColor(9605251), cf.GetColor(11970867));
            tableTab.MouseOver.BackgroundHighlight = new LinearGradientColorTable(cf.GetColor(12760369), Color.Transparent);
            tableTab.MouseOver.InnerBorder = new LinearGradientColorTable(cf.GetColor(9407875), cf.GetColor(11641907));
            tableTab.MouseOver.OuterBorder = new LinearGradientColorTable(cf.GetColor(10263446), cf.GetColor(12500670));
            tableTab.MouseOver.Text = cf.GetColor(0xffffff);

            return tableTab;
        }

        /// <summary>
        /// Generates a new button item color table.
        /// </summary>
        /// <param name="applicationButtonItems">True if the color table will be used for application button items.</param>
        /// <param name="cf">An instance of ColorFactory used to parse colors into Color structure.</param>
        /// <returns>The generated color table.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Office2007ButtonItemColorTable CreateButtonItemColors(bool applicationButtonItems, ColorFactory cf)
        {
            // Builds five states: Default, MouseOver, Pressed, Checked and Expanded. The
            // applicationButtonItems argument is not read anywhere in this method, and Disabled is
            // not set here.
            Office2007ButtonItemColorTable tableButtonItems = new Office2007ButtonItemColorTable();

            // Default color
            tableButtonItems.Default = new Office2007ButtonItemStateColorTable();
            // Default receives only Text. Its gradients keep the new state object's initial values
            // until a caller such as CreateSilverButtonItemColors assigns them.
            tableButtonItems.Default.Text = cf.GetColor(0x000000);

            // Mouse over color
            tableButtonItems.MouseOver = new Office2007ButtonItemStateColorTable();
            // Each non-default state gets the same nine fields: two borders, top and bottom
            // backgrounds with their highlights, two split-border gradients and text.
            tableButtonItems.MouseOver.OuterBorder = new LinearGradientColorTable(cf.GetColor(14536603), cf.GetColor(12626039));
            tableButtonItems.MouseOver.InnerBorder = new LinearGradientColorTable(cf.GetColor(16777207), cf.GetColor(16775062));
            tableButtonItems.MouseOver.TopBackground = new LinearGradientColorTable(cf.GetColor(16776409), cf.GetColor(16770957));
            // White highlight strength varies by state through alpha: MouseOver 192 (about 75%),
            // Expanded 128, Pressed 64 and Checked 32. The result is that hover looks brightest
            // and checked looks flattest.
            tableButtonItems.MouseOver.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(192, Color.White), Color.Transparent);
            tableButtonItems.MouseOver.BottomBackground = new LinearGradientColorTable(cf.GetColor(16766792), cf.GetColor(16770963));
            // The bottom highlight uses alpha 164, a little weaker than the top's 192.
            tableButtonItems.MouseOver.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(164, Color.White), Color.Transparent);
            tableButtonItems.MouseOver.SplitBorder = new LinearGradientColorTable(cf.GetColor(14402420), cf.GetColor(13155212));
            tableButtonItems.MouseOver.SplitBorderLight = new LinearGradientColorTable(cf.GetColor(16773311), cf.GetColor(16774879));
            tableButtonItems.MouseOver.Text = cf.GetColor(0x000000);

            // Pressed color
            tableButtonItems.Pressed = new Office2007ButtonItemStateColorTable();
            tableButtonItems.Pressed.OuterBorder = new LinearGradientColorTable(cf.GetColor(9139796), cf.GetColor(12892584));
            tableButtonItems.Pressed.InnerBorder = new LinearGradientColorTable(cf.GetColor(15312993), cf.GetColor(16624913));
            tableButtonItems.Pressed.TopBackground = new LinearGradientColorTable(cf.GetColor(16299370), cf.GetColor(16556128));
            tableButtonItems.Pressed.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, Color.White), Color.Transparent);
            tableButtonItems.Pressed.BottomBackground = new LinearGradientColorTable(cf.GetColor(16484924), cf.GetColor(16694626));
            // Pressed uses a cf color rather than translucent white for its bottom highlight.
            // Checked and Expanded do the same below.
            tableButtonItems.Pressed.BottomBackgroundHighlight = new LinearGradientColorTable(cf.GetColor(16769199), Color.Transparent);
            tableButtonItems.Pressed.SplitBorder = new LinearGradientColorTable(cf.GetColor(11566411), cf.GetColor(9467987));
            tableButtonItems.Pressed.SplitBorderLight = new LinearGradientColorTable(cf.GetColor(16433300), cf.GetColor(16767404));
            tableButtonItems.Pressed.Text = cf.GetColor(0x000000);

            // Checked color
            tableButtonItems.Checked = new Office2007ButtonItemStateColorTable();
            tableButtonItems.Checked.OuterBorder = new LinearGradientColorTable(cf.GetColor(10450265), cf.GetColor(16764717));
            // The inner border fades from a cf color to Transparent, so the checked state's inner
            // edge vanishes toward the bottom.
            tableButtonItems.Checked.InnerBorder = new LinearGradientColorTable(cf.GetColor(15454644), Color.Transparent);
            tableButtonItems.Checked.TopBackground = new LinearGradientColorTable(cf.GetColor(16505781), cf.GetColor(16697208));
            tableButtonItems.Checked.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(32, Color.White), Color.Transparent);
            tableButtonItems.Checked.BottomBackground = new LinearGradientColorTable(cf.GetColor(16692310), cf.GetColor(16640927));
            tableButtonItems.Checked.BottomBackgroundHighlight = new LinearGradientColorTable(cf.GetColor(16774559), Color.Transparent);
            // Split borders are set explicitly to Empty on both stops instead of being left
            // unassigned. A checked button therefore carries no split-border color even though the
            // other states do.
            tableButtonItems.Checked.SplitBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
            tableButtonItems.Checked.SplitBorderLight = new LinearGradientColorTable(Color.Empty, Color.Empty);
            tableButtonItems.Checked.Text = cf.GetColor(0x000000);

            // Expanded color
            tableButtonItems.Expanded = new Office2007ButtonItemStateColorTable();
            tableButtonItems.Expanded.OuterBorder = new LinearGradientColorTable(cf.GetColor(9339237), cf.GetColor(13025458));
            tableButtonItems.Expanded.InnerBorder = new LinearGradientColorTable(cf.GetColor(15052373), cf.GetColor(16766538));
            tableButtonItems.Expanded.TopBackground = new LinearGradientColorTable(cf.GetColor(16569255), cf.GetColor(16427099));
            tableButtonItems.Expanded.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(128, Color.White), Color.Transparent);
            tableButtonItems.Expanded.BottomBackground = new LinearGradientColorTable(cf.GetColor(16289065), cf.GetColor(16639129));
            tableButtonItems.Expanded.BottomBackgroundHighlight = new LinearGradientColorTable(cf.GetColor(16774857), Color.Transparent);
            // The start 11566411 matches Pressed's SplitBorder start, and the end 9139796 matches
            // Pressed's OuterBorder start, tying the expanded split line to the pressed look.
            tableButtonItems.Expanded.SplitBorder = new LinearGradientColorTable(cf.GetColor(11566411), cf.GetColor(9139796));
            // The start 16433300 is shared with Pressed's SplitBorderLight, so both states' light
            // split edges begin with the same value.
            tableButtonItems.Expanded.SplitBorderLight = new LinearGradientColorTable(cf.GetColor(16433300), cf.GetColor(16767147));
            tableButtonItems.Expanded.Text = cf.GetColor(0x000000);

            // This runs after every state is filled, so the expand colour setup sees the finished
            // table. Moving it earlier would let the assignments above overwrite what it sets.
            ApplyAltExpandColors(tableButtonItems, cf);

            // The returned table has already been through ApplyAltExpandColors.
            return tableButtonItems;
        }

        /// <summary>
        /// Generates a new silver button item color table.
        /// </summary>
        /// <param name="cf">An instance of ColorFactory used to parse colors into Color structure.</param>
        /// <returns>The generated color table.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Office2007ButtonItemColorTable CreateSilverButtonItemColors(ColorFactory cf)
        {
            // Nothing is built from scratch here. The base table supplies MouseOver, Pressed,
            // Checked, Expanded and Default.Text, and this method then overrides parts of it.
            Office2007ButtonItemColorTable tableButtonItems;
            // Passing false has no effect on the result, since CreateButtonItemColors does not
            // read that argument.
            tableButtonItems = CreateButtonItemColors(false, cf);

            // Default color
            tableButtonItems.Default.TopBackground = new LinearGradientColorTable(cf.GetColor(16316665), cf.GetColor(14672612));
            // These Default assignments follow the base call. They therefore replace any value the
            // base call, including its final ApplyAltExpandColors step, left on these fields.
            tableButtonItems.Default.TopBackgroundHighlight = new LinearGradientColorTable(Color.Empty, Color.Empty);
            tableButtonItems.Default.BottomBackground = new LinearGradientColorTable(cf.GetColor(13093841), cf.GetColor(14409442));
            // Only the bottom half of a default silver button gets a highlight: alpha 128 white
            // fading to Transparent. The top highlight is Empty.
            tableButtonItems.Default.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(128, Color.White), Color.Transparent);
            tableButtonItems.Default.InnerBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
            // The outer border has a single real stop with an Empty second stop, while the inner
            // and split borders are Empty on both stops.
            tableButtonItems.Default.OuterBorder = new LinearGradientColorTable(cf.GetColor(9013125), Color.Empty);
            tableButtonItems.Default.SplitBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
            tableButtonItems.Default.SplitBorderLight = new LinearGradientColorTable(Color.Empty, Color.Empty);

            // Disabled
            tableButtonItems.Disabled = new Office2007ButtonItemStateColorTable();
            tableButtonItems.Disabled.TopBackground = new LinearGradientColorTable(cf.GetColor(13554650), cf.GetColor(12699343));
            tableButtonItems.Disabled.TopBackgroundHighlight = new LinearGradientColorTable(Color.Empty, Color.Empty);
            // The bottom background runs from a darker-valued start to a lighter-valued end, like
            // the Default bottom gradient above it.
            tableButtonItems.Disabled.BottomBackground = new LinearGradientColorTable(cf.GetColor(11844549), cf.GetColor(15068396));
            tableButtonItems.Disabled.BottomBackgroundHighlight = new LinearGradientColorTable(Color.Empty, Color.Empty);
            tableButtonItems.Disabled.InnerBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
            // As with Default, only the outer border has a real color. The remaining border and
            // highlight fields are explicitly Empty.
            tableButtonItems.Disabled.OuterBorder = new LinearGradientColorTable(cf.GetColor(12964318), Color.Empty);
            tableButtonItems.Disabled.SplitBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
            tableButtonItems.Disabled.SplitBorderLight = new LinearGradientColorTable(Color.Empty, Color.Empty);
            // Disabled is the only state that gets a text value other than the 0x000000 literal
            // used by the inherited states.
            tableButtonItems.Disabled.Text = cf.GetColor(9276813);

            // The returned table mixes inherited base states with the overridden Default and the
            // new Disabled state.
            return tableButtonItems;
        }

        /// <summary>
        /// Generates a new olive button item color table.
        /// </summary>
        /// <param name="applicationButtonItems">True if the color table will be used for application button items.</param>
        /// <param name="cf">An instance of ColorFactory used to parse colors into Color structure.</param>
        /// <returns>The generated color table.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Office2007ButtonItemColorTable CreateOliveButtonItemColors(bool applicationButtonItems, ColorFactory cf)
        {
            // Built from scratch rather than through CreateButtonItemColors, with the same five
            // states. The applicationButtonItems argument is likewise not read.
            Office2007ButtonItemColorTable tableButtonItems = new Office2007ButtonItemColorTable();

            // Default color
            tableButtonItems.Default = new Office2007ButtonItemStateColorTable();
            // As in the base builder, Default receives only its Text value.
            tableButtonItems.Default.Text = cf.GetColor(0x000000);

            // Mouse over color
            tableButtonItems.MouseOver = new Office2007ButtonItemStateColorTable();
            // MouseOver and Pressed share this outer border, the inner border and both
            // split-border pairs. They differ only in backgrounds and highlights.
            tableButtonItems.MouseOver.OuterBorder = new LinearGradientColorTable(cf.GetColor(3889794), Color.Empty);
            tableButtonItems.MouseOver.InnerBorder = new LinearGradientColorTable(cf.GetColor(16777211), cf.GetColor(14741247));
            tableButtonItems.MouseOver.TopBackground = new LinearGradientColorTable(cf.GetColor(12639487), cf.GetColor(11128575));
            // Hover highlights are top 192 and bottom 124. Pressed reverses the emphasis with top
            // 96 and bottom 184, so the pressed glow sits lower.
            tableButtonItems.MouseOver.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(192, Color.White), Color.Transparent);
            tableButtonItems.MouseOver.BottomBackground = new LinearGradientColorTable(cf.GetColor(10931711), cf.GetColor(13296127));
            tableButtonItems.MouseOver.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(124, Color.White), Color.Transparent);
            tableButtonItems.MouseOver.SplitBorder = new LinearGradientColorTable(cf.GetColor(7640514), cf.GetColor(9482198));
            tableButtonItems.MouseOver.SplitBorderLight = new LinearGradientColorTable(cf.GetColor(14083059), cf.GetColor(8627664));
            tableButtonItems.MouseOver.Text = cf.GetColor(0x000000);

            // Pressed 
            tableButtonItems.Pressed = new Office2007ButtonItemStateColorTable();
            tableButtonItems.Pressed.OuterBorder = new LinearGradientColorTable(cf.GetColor(3889794), Color.Empty);
            tableButtonItems.Pressed.InnerBorder = new LinearGradientColorTable(cf.GetColor(16777211), cf.GetColor(14741247));
            tableButtonItems.Pressed.TopBackground = new LinearGradientColorTable(cf.GetColor(12967160), cf.GetColor(11127543));
            tableButtonItems.Pressed.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(96, Color.White), Color.Transparent);
            // The pressed bottom background pair (9484010, 7640514) is reused as Checked's
            // InnerBorder below.
            tableButtonItems.Pressed.BottomBackground = new LinearGradientColorTable(cf.GetColor(9484010), cf.GetColor(7640514));
            tableButtonItems.Pressed.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(184, Color.White), Color.Transparent);
            tableButtonItems.Pressed.SplitBorder = new LinearGradientColorTable(cf.GetColor(7640514), cf.GetColor(9482198));
            tableButtonItems.Pressed.SplitBorderLight = new LinearGradientColorTable(cf.GetColor(14083059), cf.GetColor(8627664));
            tableButtonItems.Pressed.Text = cf.GetColor(0x000000);

            // Checked color
            tableButtonItems.Checked = new Office2007ButtonItemStateColorTable();
            // Both stops are the same value, giving the checked state a solid outer border.
            tableButtonItems.Checked.OuterBorder = new LinearGradientColorTable(cf.GetColor(5668272), cf.GetColor(5668272));
            tableButtonItems.Checked.InnerBorder = new LinearGradientColorTable(cf.GetColor(9484010), cf.GetColor(7640514));
            tableButtonItems.Checked.TopBackground = new LinearGradientColorTable(cf.GetColor(14149369), cf.GetColor(13098232));
            tableButtonItems.Checked.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(64, Color.White), Color.Transparent);
            tableButtonItems.Checked.BottomBackground = new LinearGradientColorTable(cf.GetColor(11784437), cf.GetColor(14149111));
            tableButtonItems.Checked.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(92, Color.White), Color.Transparent);
            // Split borders are Empty on both stops, matching the checked state in
            // CreateButtonItemColors.
            tableButtonItems.Checked.SplitBorder = new LinearGradientColorTable(Color.Empty, Color.Empty);
            tableButtonItems.Checked.SplitBorderLight = new LinearGradientColorTable(Color.Empty, Color.Empty);
            tableButtonItems.Checked.Text = cf.GetColor(0x000000);

            // Expanded color
            tableButtonItems.Expanded = new Office2007ButtonItemStateColorTable();
            tableButtonItems.Expanded.OuterBorder = new LinearGradientColorTable(cf.GetColor(6391735), cf.GetColor(5014472));
            tableButtonItems.Expanded.InnerBorder = new LinearGradientColorTable(cf.GetColor(10663117), Color.Transparent);
            // Expanded reuses Checked's exact top and bottom background pairs. It differs through
            // its borders, stronger highlights (192 and 164) and real split-border colors.
            tableButtonItems.Expanded.TopBackground = new LinearGradientColorTable(cf.GetColor(14149369), cf.GetColor(13098232));
            tableButtonItems.Expanded.TopBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(192, Color.White), Color.Transparent);
            tableButtonItems.Expanded.BottomBackground = new LinearGradientColorTable(cf.GetColor(11784437), cf.GetColor(14149111));
            tableButtonItems.Expanded.BottomBackgroundHighlight = new LinearGradientColorTable(Color.FromArgb(164, Color.White), Color.Transparent);
            // Unlike Checked, Expanded gets non-empty split borders, so a split button's dividing
            // line stays visible while it is expanded.
            tableButtonItems.Expanded.SplitBorder = new LinearGradientColorTable(cf.GetColor(5471928), cf.GetColor(6915498));
            tableButtonItems.Expanded.SplitBorderLight = new LinearGradientColorTable(cf.GetColor(10141941), cf.GetColor(12179455));
            tableButtonItems.Expanded.Text = cf.GetColor(0x000000);

            // As in CreateButtonItemColors, this runs last so the expand colour setup works on the
            // fully built table.
            ApplyAltExpandColors(tableButtonItems, cf);

            // The olive table is returned after the same final ApplyAltExpandColors step as the
            // base builder, so both full builders end in the same post-processing.
            return tableButtonItems;
        }

        #endregion
    }
}
