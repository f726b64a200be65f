/*
 * Builds Office2007ButtonItemColorTable objects. Three Create methods each fill a new table with
 * per-state gradient and text colors taken from the supplied ColorFactory. Each has a
 * WithDefaultOverrides companion that calls it first, then replaces the Default state's gradients
 * and adds a Disabled state. Colors come from colors.GetColor, called with one int packed from
 * three byte values, or from System.Drawing constants: Color.Empty, Color.Transparent and
 * translucent White. The three base builders call ApplyExpandColors last, once their states exist,
 * and none of these methods reads or writes fields shared between calls.
 */
namespace ColorTableBuilders
{
internal partial class Office2007ColorSetup
{
/// <summary>
/// Writes one ExpandBackground value and one ExpandLight value into the Default, Checked, Expanded,
/// MouseOver and Pressed state tables; Disabled is not touched. Each of those five properties must
/// already hold a state table. If one is null, the assignment that reaches it throws
/// NullReferenceException, and the states written before it stay changed. NoInlining stops the JIT
/// from inlining this method into its callers.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void ApplyExpandColors(QuasaVex.Rendering.Office2007ButtonItemColorTable table, QuasaVex.Rendering.ColorFactory colors) { 
    // GetColor receives a single int. Because << binds tighter than |, 86 << 16 | 125 << 8 | 177
    // is 5636096 | 32000 | 177 = 5668273. Each value is at most 255, so the three land in separate
    // byte positions and the | works like addition.
    System.Drawing.Color background = colors.GetColor(86 << 16 | 125 << 8 | 177);
    // Both colors are fetched once and reused. System.Drawing.Color is a value type, so each
    // assignment below stores its own copy, and changing one state's field later does not affect
    // the others.
    System.Drawing.Color light = colors.GetColor(234 << 16 | 242 << 8 | 249);
    // The order of the five states carries no dependency. Adding another state here means every
    // builder that calls this method must create that state before the call.
    table.Default.ExpandBackground = background;
    table.Default.ExpandLight = light;
    table.Checked.ExpandBackground = background;
    table.Checked.ExpandLight = light;
    table.Expanded.ExpandBackground = background;
    table.Expanded.ExpandLight = light;
    table.MouseOver.ExpandBackground = background;
    table.MouseOver.ExpandLight = light;
    table.Pressed.ExpandBackground = background;
    table.Pressed.ExpandLight = light;
}
/// <summary>
/// Follows the same pattern as ApplyExpandColors with a different pair of colors, and needs the
/// same five state tables to exist first. Both methods overwrite all ten fields, so if both run on
/// one table, whichever runs last decides the expand colors.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void ApplyAltExpandColors(QuasaVex.Rendering.Office2007ButtonItemColorTable table, QuasaVex.Rendering.ColorFactory colors) { 
    // 70 << 16 | 70 << 8 | 70 evaluates to 4587520 | 17920 | 70 = 4605510. Equal byte values give
    // the same number in each position.
    System.Drawing.Color background = colors.GetColor(70 << 16 | 70 << 8 | 70);
    // 219 << 16 | 219 << 8 | 220 differs from a uniform value only in the lowest byte, 220 instead
    // of 219.
    System.Drawing.Color light = colors.GetColor(219 << 16 | 219 << 8 | 220);
    table.Default.ExpandBackground = background;
    table.Default.ExpandLight = light;
    table.Checked.ExpandBackground = background;
    table.Checked.ExpandLight = light;
    table.Expanded.ExpandBackground = background;
    table.Expanded.ExpandLight = light;
    table.MouseOver.ExpandBackground = background;
    table.MouseOver.ExpandLight = light;
    table.Pressed.ExpandBackground = background;
    table.Pressed.ExpandLight = light;
}
/// <summary>
/// Creates a new table and fills the Default, MouseOver, Pressed, Checked and Expanded states, then
/// calls ApplyExpandColors to add the expand pair. Default receives only Text here; its gradients
/// keep whatever the state table's constructor gives them unless
/// CreateBaseColorTableWithDefaultOverrides replaces them. Disabled is never assigned in this
/// method. Every call builds new gradient tables, so callers can modify the returned table without
/// affecting tables from other calls.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static QuasaVex.Rendering.Office2007ButtonItemColorTable 
CreateBaseColorTable(QuasaVex.Rendering.ColorFactory colors) {
    // New is an ordinary local identifier here, not the new keyword; C# is case-sensitive.
    QuasaVex.Rendering.Office2007ButtonItemColorTable New = new QuasaVex.Rendering.Office2007ButtonItemColorTable();
    
    // Default
    New.Default = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    // Default text is 21 << 16 | 66 << 8 | 139 = 1376256 | 16896 | 139 = 1393291. MouseOver text
    // below reuses the same value.
    New.Default.Text = colors.GetColor(21 << 16 | 66 << 8 | 139);

    // MouseOver Colors
    New.MouseOver = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    // Each LinearGradientColorTable takes two colors in a fixed order, first and second. Which end
    // of the drawing each one becomes is up to LinearGradientColorTable and its consumers, so keep
    // the argument order when editing a pair.
    New.MouseOver.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(221 << 16 | 207 << 8 | 155), colors.GetColor(192 << 16 | 167 << 8 | 118));
    New.MouseOver.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(255 << 16 | 255 << 8 | 247), colors.GetColor(255 << 16 | 242 << 8 | 190));
    New.MouseOver.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(255 << 16 | 252 << 8 | 217), colors.GetColor(255 << 16 | 231 << 8 | 141));
    // The highlight layers mix translucent white with Color.Transparent. Color.FromArgb(192,
    // Color.White) keeps white's red, green and blue and sets alpha to 192 out of 255; the second
    // end, Transparent, has alpha 0.
    New.MouseOver.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(192, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.MouseOver.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(255 << 16 | 215 << 8 | 72), colors.GetColor(255 << 16 | 231 << 8 | 147));
    // The bottom highlight's alpha, 132, is lower than the top's 192, so in MouseOver the bottom
    // layer starts more transparent than the top one.
    New.MouseOver.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(132, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.MouseOver.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(219 << 16 | 195 << 8 | 116), colors.GetColor(219 << 16 | 195 << 8 | 115));
    New.MouseOver.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(255 << 16 | 240 << 8 | 191), colors.GetColor(255 << 16 | 244 << 8 | 217));
    // MouseOver text repeats the Default text value, 1393291.
    New.MouseOver.Text = colors.GetColor(21 << 16 | 66 << 8 | 139);

    // Pressed Colors
    New.Pressed = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    // Pressed gets its own border, background and split-border values; none of its gradient
    // objects is shared with MouseOver.
    New.Pressed.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(95 << 16 | 127 << 8 | 182), colors.GetColor(196 << 16 | 185 << 8 | 168));
    New.Pressed.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(177 << 16 | 144 << 8 | 93), colors.GetColor(253 << 16 | 173 << 8 | 17));
    New.Pressed.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(248 << 16 | 184 << 8 | 105), colors.GetColor(253 << 16 | 163 << 8 | 97));
    // Pressed lowers the top highlight alpha to 64, about a quarter of full opacity (64/255 ≈
    // 0.25).
    New.Pressed.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(64, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Pressed.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(251 << 16 | 138 << 8 | 60), colors.GetColor(254 << 16 | 187 << 8 | 96));
    // Unlike the other highlights in this method, this one starts from a GetColor value instead of
    // translucent white, though it still ends at Transparent.
    New.Pressed.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(255 << 16 | 220 << 8 | 166), System.Drawing.Color.Transparent);
    New.Pressed.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(176 << 16 | 125 << 8 | 75), colors.GetColor(144 << 16 | 120 << 8 | 83));
    New.Pressed.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(250 << 16 | 192 << 8 | 148), colors.GetColor(255 << 16 | 217 << 8 | 172));
    // Pressed, Checked and Expanded text all use 0 << 16 | 21 << 8 | 110 = 0 | 5376 | 110 = 5486.
    // This differs from the 1393291 used for Default and MouseOver text.
    New.Pressed.Text = colors.GetColor(0 << 16 | 21 << 8 | 110);

    // Checked Colors
    New.Checked = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    New.Checked.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(203 << 16 | 180 << 8 | 153), colors.GetColor(255 << 16 | 228 << 8 | 127));
    // Checked's inner border fades from one GetColor value to Transparent instead of running
    // between two opaque values.
    New.Checked.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(235 << 16 | 209 << 8 | 180), System.Drawing.Color.Transparent);
    New.Checked.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(251 << 16 | 219 << 8 | 181), colors.GetColor(254 << 16 | 199 << 8 | 120));
    // Checked has the weakest top highlight in this method, alpha 32.
    New.Checked.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(32, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Checked.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(254 << 16 | 180 << 8 | 86), colors.GetColor(253 << 16 | 235 << 8 | 159));
    New.Checked.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(253 << 16 | 235 << 8 | 159), System.Drawing.Color.Transparent);
    // Both ends of Checked's split borders are Color.Empty. Color.Empty is not Color.Transparent:
    // it reports IsEmpty as true and compares unequal to Transparent, so any code that tests
    // IsEmpty treats the two differently.
    New.Checked.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Checked.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    // Checked text repeats the Pressed value, 5486.
    New.Checked.Text = colors.GetColor(0 << 16 | 21 << 8 | 110);

    // Expanded Colors
    New.Expanded = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    // Expanded starts a new set of border and background values. Its split-border pairs below copy
    // Pressed's.
    New.Expanded.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(142 << 16 | 129 << 8 | 101), colors.GetColor(198 << 16 | 192 << 8 | 178));
    New.Expanded.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(229 << 16 | 174 << 8 | 85), colors.GetColor(255 << 16 | 207 << 8 | 45));
    New.Expanded.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(252 << 16 | 211 << 8 | 167), colors.GetColor(250 << 16 | 168 << 8 | 91));
    New.Expanded.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(64, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Expanded.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(248 << 16 | 142 << 8 | 42), colors.GetColor(251 << 16 | 225 << 8 | 150));
    New.Expanded.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(253 << 16 | 241 << 8 | 176), System.Drawing.Color.Transparent);
    // This pair has exactly the same values as Pressed's split border, but it is a new
    // LinearGradientColorTable object, so changing one state's gradient object leaves the other
    // alone.
    New.Expanded.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(176 << 16 | 125 << 8 | 75), colors.GetColor(144 << 16 | 120 << 8 | 83));
    New.Expanded.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(250 << 16 | 192 << 8 | 148), colors.GetColor(255 << 16 | 217 << 8 | 172));
    New.Expanded.Text = colors.GetColor(0 << 16 | 21 << 8 | 110);

    // This call must come after every state it writes has been assigned. If it ran before the
    // state assignments, it would write into objects that the new state tables then replace, and
    // the expand colors would be lost.
    ApplyExpandColors(New, colors);

    return New;
}
/// <summary>
/// Starts from CreateBaseColorTable's result, replaces Default's eight gradient entries and assigns
/// a new Disabled state. Default.Text, the expand colors and the other four states stay as the base
/// builder left them. Default already exists after the base call, so its properties are set
/// directly without creating a new state table.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static QuasaVex.Rendering.Office2007ButtonItemColorTable 
CreateBaseColorTableWithDefaultOverrides(QuasaVex.Rendering.ColorFactory colors) {
    QuasaVex.Rendering.Office2007ButtonItemColorTable New = 
        CreateBaseColorTable(colors);

    // Default Colors
    New.Default.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(227 << 16 | 239 << 8 | 255), colors.GetColor(196 << 16 | 221 << 8 | 255));
    // Default's highlights, inner border and split borders are Color.Empty at both ends. They
    // replace whatever the Default state table held after the base builder.
    New.Default.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Default.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(173 << 16 | 209 << 8 | 255), colors.GetColor(192 << 16 | 219 << 8 | 255));
    New.Default.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Default.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    // The outer border has an opaque first color, 119 << 16 | 147 << 8 | 185 = 7798784 | 37632 |
    // 185 = 7836601, and Color.Empty as its second.
    New.Default.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(119 << 16 | 147 << 8 | 185), System.Drawing.Color.Empty);
    New.Default.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Default.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);

    // Disabled Colors
    New.Disabled = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    // Disabled is created after ApplyExpandColors has already run inside CreateBaseColorTable, and
    // that method skips Disabled anyway. So none of these builders assigns Disabled's expand
    // fields.
    New.Disabled.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(232 << 16 | 241 << 8 | 252), colors.GetColor(233 << 16 | 241 << 8 | 252));
    New.Disabled.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Disabled.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(210 << 16 | 225 << 8 | 244), colors.GetColor(235 << 16 | 243 << 8 | 253));
    New.Disabled.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Disabled.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    // Disabled reuses Default's outer border: 7836601 first, Color.Empty second.
    New.Disabled.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(119 << 16 | 147 << 8 | 185), System.Drawing.Color.Empty);
    New.Disabled.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Disabled.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    // Disabled text is 141 << 16 | 141 << 8 | 141 = 9240576 | 36096 | 141 = 9276813.
    New.Disabled.Text = colors.GetColor(141 << 16 | 141 << 8 | 141);

    // The returned object is the one the base builder created, now changed in place; nothing else
    // in these methods keeps a reference to it.
    return New;
}
/// <summary>
/// Uses the same layout as CreateBaseColorTable with a different palette. Default gets only Text,
/// the other four states get full gradient sets, ApplyExpandColors runs last, and Disabled is not
/// assigned.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static QuasaVex.Rendering.Office2007ButtonItemColorTable CreateSecondaryColorTable(QuasaVex.Rendering.ColorFactory colors) {
    QuasaVex.Rendering.Office2007ButtonItemColorTable New = new QuasaVex.Rendering.Office2007ButtonItemColorTable();
    
    // Default
    New.Default = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    // Default and MouseOver text use 1393291 here too, the same as in the base palette.
    New.Default.Text = colors.GetColor(21 << 16 | 66 << 8 | 139);

    // MouseOver Colors
    New.MouseOver = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    // The MouseOver and Pressed outer borders in this palette pair one opaque color with a
    // Color.Empty second end, instead of two opaque colors.
    New.MouseOver.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(59 << 16 | 90 << 8 | 130), System.Drawing.Color.Empty);
    New.MouseOver.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(255 << 16 | 255 << 8 | 251), colors.GetColor(224 << 16 | 238 << 8 | 255));
    New.MouseOver.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(192 << 16 | 220 << 8 | 255), colors.GetColor(169 << 16 | 206 << 8 | 255));
    // MouseOver highlight alphas here are 192 on top and 124 at the bottom. Pressed below uses 96
    // and 184, so in this palette the pressed bottom layer is the more opaque one.
    New.MouseOver.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(192, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.MouseOver.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(166 << 16 | 205 << 8 | 255), colors.GetColor(202 << 16 | 225 << 8 | 255));
    New.MouseOver.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(124, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.MouseOver.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(116 << 16 | 149 << 8 | 194), colors.GetColor(144 << 16 | 175 << 8 | 214));
    New.MouseOver.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(214 << 16 | 227 << 8 | 243), colors.GetColor(131 << 16 | 165 << 8 | 208));
    New.MouseOver.Text = colors.GetColor(21 << 16 | 66 << 8 | 139);

    // Pressed Colors
    New.Pressed = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    New.Pressed.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(59 << 16 | 90 << 8 | 130), System.Drawing.Color.Empty);
    New.Pressed.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(255 << 16 | 255 << 8 | 251), colors.GetColor(224 << 16 | 238 << 8 | 255));
    New.Pressed.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(197 << 16 | 220 << 8 | 248), colors.GetColor(169 << 16 | 202 << 8 | 247));
    New.Pressed.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(96, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Pressed.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(144 << 16 | 182 << 8 | 234), colors.GetColor(116 << 16 | 149 << 8 | 194));
    New.Pressed.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(184, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    // The Pressed split-border pairs repeat MouseOver's values, each in a new gradient object.
    New.Pressed.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(116 << 16 | 149 << 8 | 194), colors.GetColor(144 << 16 | 175 << 8 | 214));
    New.Pressed.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(214 << 16 | 227 << 8 | 243), colors.GetColor(131 << 16 | 165 << 8 | 208));
    New.Pressed.Text = colors.GetColor(0 << 16 | 21 << 8 | 110);

    // Checked Colors
    New.Checked = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    // Checked's outer border passes the same value twice: 86 << 16 | 125 << 8 | 176 = 5636096 |
    // 32000 | 176 = 5668272. That is one less than the expand background, 5668273.
    New.Checked.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(86 << 16 | 125 << 8 | 176), colors.GetColor(86 << 16 | 125 << 8 | 176));
    New.Checked.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(144 << 16 | 182 << 8 | 234), colors.GetColor(116 << 16 | 149 << 8 | 194));
    New.Checked.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(215 << 16 | 230 << 8 | 249), colors.GetColor(199 << 16 | 220 << 8 | 248));
    New.Checked.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(64, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Checked.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(179 << 16 | 208 << 8 | 245), colors.GetColor(215 << 16 | 229 << 8 | 247));
    New.Checked.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(92, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    // As in the base palette, both ends of Checked's split borders are Color.Empty.
    New.Checked.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Checked.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Checked.Text = colors.GetColor(0 << 16 | 21 << 8 | 110); 

    // Expanded Colors
    New.Expanded = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    New.Expanded.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(97 << 16 | 135 << 8 | 183), colors.GetColor(76 << 16 | 131 << 8 | 200));
    // Expanded's inner border ends at Transparent, like Checked's inner border in the base
    // palette.
    New.Expanded.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(162 << 16 | 180 << 8 | 205), System.Drawing.Color.Transparent);
    New.Expanded.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(215 << 16 | 230 << 8 | 249), colors.GetColor(199 << 16 | 220 << 8 | 248));
    New.Expanded.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(192, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Expanded.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(179 << 16 | 208 << 8 | 245), colors.GetColor(215 << 16 | 229 << 8 | 247));
    // The Expanded highlights here use alpha 192 on top and 164 at the bottom.
    New.Expanded.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(164, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Expanded.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(83 << 16 | 126 << 8 | 184), colors.GetColor(105 << 16 | 133 << 8 | 170));
    New.Expanded.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(154 << 16 | 192 << 8 | 245), colors.GetColor(185 << 16 | 215 << 8 | 255));
    New.Expanded.Text = colors.GetColor(0 << 16 | 21 << 8 | 110);

    // This has the same ordering requirement as in CreateBaseColorTable: it runs after all five
    // states have been assigned.
    ApplyExpandColors(New, colors);

    return New;
}
/// <summary>
/// Applies the same override steps as CreateBaseColorTableWithDefaultOverrides to the secondary
/// table: Default's gradients are replaced with the same values, and an identical Disabled state is
/// built. Each override method keeps its own copy of these blocks, so a change made in one is not
/// picked up by the others.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static QuasaVex.Rendering.Office2007ButtonItemColorTable 
CreateSecondaryColorTableWithDefaultOverrides(QuasaVex.Rendering.ColorFactory colors) {
    QuasaVex.Rendering.Office2007ButtonItemColorTable New = 
        CreateSecondaryColorTable(colors);

    // Default Colors
    New.Default.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(227 << 16 | 239 << 8 | 255), colors.GetColor(196 << 16 | 221 << 8 | 255));
    // Empty pairs replace Default's highlight, inner border and split-border entries, just as in
    // the base override.
    New.Default.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Default.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(173 << 16 | 209 << 8 | 255), colors.GetColor(192 << 16 | 219 << 8 | 255));
    New.Default.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Default.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    // The Default outer border is again 7836601 with an Empty second end, matching Disabled below.
    New.Default.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(119 << 16 | 147 << 8 | 185), System.Drawing.Color.Empty);
    New.Default.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Default.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);

    // Disabled Colors
    New.Disabled = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    // These Disabled background values match the base override exactly.
    New.Disabled.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(232 << 16 | 241 << 8 | 252), colors.GetColor(233 << 16 | 241 << 8 | 252));
    New.Disabled.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Disabled.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(210 << 16 | 225 << 8 | 244), colors.GetColor(235 << 16 | 243 << 8 | 253));
    New.Disabled.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Disabled.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Disabled.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(119 << 16 | 147 << 8 | 185), System.Drawing.Color.Empty);
    New.Disabled.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Disabled.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    // Disabled text is 9276813 in all three override builders.
    New.Disabled.Text = colors.GetColor(141 << 16 | 141 << 8 | 141);

    // Returns the secondary table built earlier, changed in place.
    return New;
}
/// <summary>
/// Third palette with the same layout. MouseOver, Pressed and Expanded text come from GetColor(0);
/// Default keeps 1393291 and Checked keeps 5486. ApplyExpandColors runs last here as well.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static QuasaVex.Rendering.Office2007ButtonItemColorTable 
CreateTertiaryColorTable(QuasaVex.Rendering.ColorFactory colors) {
    QuasaVex.Rendering.Office2007ButtonItemColorTable New = new QuasaVex.Rendering.Office2007ButtonItemColorTable();
    
    // Default
    New.Default = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    New.Default.Text = colors.GetColor(21 << 16 | 66 << 8 | 139);

    // MouseOver Colors
    New.MouseOver = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    // All four non-default states share one outer border pair, 107 << 16 | 0 << 8 | 96 = 7012448
    // and 86 << 16 | 1 << 8 | 77 = 5636429, and also one inner border pair. Each state still gets
    // its own gradient objects.
    New.MouseOver.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(107 << 16 | 0 << 8 | 96), colors.GetColor(86 << 16 | 1 << 8 | 77));
    New.MouseOver.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(236 << 16 | 231 << 8 | 243), colors.GetColor(232 << 16 | 214 << 8 | 255));
    New.MouseOver.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(242 << 16 | 223 << 8 | 235), colors.GetColor(230 << 16 | 198 << 8 | 219));
    New.MouseOver.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(96, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.MouseOver.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(234 << 16 | 168 << 8 | 212), colors.GetColor(225 << 16 | 129 << 8 | 193));
    New.MouseOver.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(164, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.MouseOver.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(163 << 16 | 123 << 8 | 209), colors.GetColor(136 << 16 | 104 << 8 | 174));
    New.MouseOver.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(217 << 16 | 194 << 8 | 243), colors.GetColor(187 << 16 | 166 << 8 | 211));
    // GetColor(0) passes the int 0, so all three byte positions are zero. It is the only call in
    // these builders with a bare literal instead of a shifted expression.
    New.MouseOver.Text = colors.GetColor(0);

    // Pressed Colors
    New.Pressed = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    New.Pressed.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(107 << 16 | 0 << 8 | 96), colors.GetColor(86 << 16 | 1 << 8 | 77));
    New.Pressed.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(236 << 16 | 231 << 8 | 243), colors.GetColor(232 << 16 | 214 << 8 | 255));
    New.Pressed.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(210 << 16 | 176 << 8 | 198), colors.GetColor(203 << 16 | 173 << 8 | 193));
    New.Pressed.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(64, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Pressed.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(210 << 16 | 122 << 8 | 181), colors.GetColor(200 << 16 | 76 << 8 | 159));
    // The Pressed bottom highlight alpha is 184, against 64 on top.
    New.Pressed.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(184, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Pressed.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(163 << 16 | 123 << 8 | 209), colors.GetColor(136 << 16 | 104 << 8 | 174));
    New.Pressed.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(217 << 16 | 194 << 8 | 243), colors.GetColor(187 << 16 | 166 << 8 | 211));
    New.Pressed.Text = colors.GetColor(0);

    // Checked Colors
    New.Checked = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    New.Checked.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(107 << 16 | 0 << 8 | 96), colors.GetColor(86 << 16 | 1 << 8 | 77));
    New.Checked.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(236 << 16 | 231 << 8 | 243), colors.GetColor(232 << 16 | 214 << 8 | 255));
    New.Checked.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(233 << 16 | 215 << 8 | 226), colors.GetColor(226 << 16 | 176 << 8 | 209));
    // Checked's top highlight alpha here is 164, higher than 32 in the base palette and 64 in the
    // secondary one.
    New.Checked.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(164, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Checked.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(207 << 16 | 144 << 8 | 186), colors.GetColor(207 << 16 | 115 << 8 | 176));
    New.Checked.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(92, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    // Both ends of the Checked split borders are Color.Empty, as in the other two palettes.
    New.Checked.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Checked.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    // Checked keeps text 5486 even though the other non-default states here use GetColor(0).
    New.Checked.Text = colors.GetColor(0 << 16 | 21 << 8 | 110);

    // Expanded Colors
    New.Expanded = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    New.Expanded.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(107 << 16 | 0 << 8 | 96), colors.GetColor(86 << 16 | 1 << 8 | 77));
    New.Expanded.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(236 << 16 | 231 << 8 | 243), colors.GetColor(232 << 16 | 214 << 8 | 255));
    New.Expanded.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(233 << 16 | 215 << 8 | 226), colors.GetColor(226 << 16 | 176 << 8 | 209));
    New.Expanded.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(192, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Expanded.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(207 << 16 | 144 << 8 | 186), colors.GetColor(207 << 16 | 115 << 8 | 176));
    // Expanded uses alpha 192 for both highlight layers.
    New.Expanded.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.FromArgb(192, System.Drawing.Color.White), System.Drawing.Color.Transparent);
    New.Expanded.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(163 << 16 | 123 << 8 | 209), colors.GetColor(136 << 16 | 104 << 8 | 174));
    New.Expanded.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(217 << 16 | 194 << 8 | 243), colors.GetColor(187 << 16 | 166 << 8 | 211));
    New.Expanded.Text = colors.GetColor(0);

    // Runs after all five states exist; the same ordering rule applies as in the other two
    // builders.
    ApplyExpandColors(New, colors);

    return New;
}
/// <summary>
/// Applies the shared Default and Disabled overrides to the tertiary table. Only Default and
/// Disabled are touched, so the tertiary MouseOver, Pressed, Checked and Expanded colors stay
/// exactly as CreateTertiaryColorTable set them.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static QuasaVex.Rendering.Office2007ButtonItemColorTable 
CreateTertiaryColorTableWithDefaultOverrides(QuasaVex.Rendering.ColorFactory colors) {
    QuasaVex.Rendering.Office2007ButtonItemColorTable New = 
        CreateTertiaryColorTable(colors);

    // Default Colors
    New.Default.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(227 << 16 | 239 << 8 | 255), colors.GetColor(196 << 16 | 221 << 8 | 255));
    // Color.Empty again fills Default's highlights, inner border and split borders.
    New.Default.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Default.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(173 << 16 | 209 << 8 | 255), colors.GetColor(192 << 16 | 219 << 8 | 255));
    New.Default.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Default.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Default.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(119 << 16 | 147 << 8 | 185), System.Drawing.Color.Empty);
    New.Default.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Default.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable(
        System.Drawing.Color.Empty, System.Drawing.Color.Empty);

    // Disabled Colors
    New.Disabled = new QuasaVex.Rendering.Office2007ButtonItemStateColorTable();
    // As in the other overrides, the Disabled top gradient ends differ by one, in the top byte
    // only.
    New.Disabled.TopBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(232 << 16 | 241 << 8 | 252), colors.GetColor(233 << 16 | 241 << 8 | 252));
    New.Disabled.TopBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Disabled.BottomBackground = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(210 << 16 | 225 << 8 | 244), colors.GetColor(235 << 16 | 243 << 8 | 253));
    New.Disabled.BottomBackgroundHighlight = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Disabled.InnerBorder = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    // The Disabled outer border is 7836601 with a Color.Empty second end.
    New.Disabled.OuterBorder = new QuasaVex.Rendering.LinearGradientColorTable(
        colors.GetColor(119 << 16 | 147 << 8 | 185), System.Drawing.Color.Empty);
    New.Disabled.SplitBorder = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    New.Disabled.SplitBorderLight = new QuasaVex.Rendering.LinearGradientColorTable
        (System.Drawing.Color.Empty, System.Drawing.Color.Empty);
    // Disabled text is again 9276813.
    New.Disabled.Text = colors.GetColor(141 << 16 | 141 << 8 | 141);

    // Returns the tertiary table with Default and Disabled overridden.
    return New;
}
}
}
