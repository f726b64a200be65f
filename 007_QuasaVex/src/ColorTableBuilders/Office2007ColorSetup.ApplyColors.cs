/*
 * Fills an existing Office2007ColorTable in place with one complete color scheme, working through
 * its sub-tables in a fixed order: ribbon, buttons, menus and combo boxes, then forms, tabs, check
 * boxes, progress bars, sliders, grids, style classes and warning boxes. Nearly every color goes
 * through the caller's ColorFactory, as an integer, a Color or a string-table entry, so that
 * factory decides the final shade of every such value. A few values skip it: progress bar
 * gradients, some alpha endpoints, the start button colors, Color.Empty and Color.Transparent.
 * Named collections are cleared and refilled, while other sub-tables are either replaced by new
 * objects or edited member by member, which leaves their unset members as they were. Later steps
 * read what earlier ones wrote, so the order of sections matters, with builder methods on
 * Office2007ColorSetup and the legacy, scroll bar and black-theme passes called in between.
 */
namespace ColorTableBuilders
{
    using QuasaVex;
    using QuasaVex.AdvTree.Display;
    using QuasaVex.Rendering;
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Windows.Forms.VisualStyles;

    internal partial class Office2007ColorSetup
    {
        /// <summary>
        /// Writes the whole scheme into colors and returns nothing; the caller sees the result only
        /// through the mutated table. NoInlining tells the JIT to keep this as a separate call. A
        /// null colors fails with a NullReferenceException on the first RibbonBar access, before
        /// anything is written. Each section below either replaces a sub-table, edits it member by
        /// member, or clears and refills a collection. A member this method never assigns keeps
        /// whatever value it had before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyOffice2007Colors(Office2007ColorTable colors, ColorFactory factory)
        {
            // Each of the three ribbon bar states gets a whole new table from its own builder, so
            // nothing from an earlier scheme survives in these states.
            colors.RibbonBar.Default = Office2007ColorSetup.CreateRibbonBarDefaultColors(factory);
            colors.RibbonBar.MouseOver = CreateRibbonBarMouseOverColors(factory);
            colors.RibbonBar.Expanded = Office2007ColorSetup.CreateRibbonBarColors(factory);
            // The tab item list is cleared first, so each run produces exactly four entries in
            // this order. Each entry is named with Enum.GetName, which returns the member's
            // identifier as text. For example, Enum.GetName(typeof(eRibbonTabColor),
            // eRibbonTabColor.Green) gives "Green", so the table from
            // CreateOliveRibbonTabItemColors carries the Name "Green". The builder-to-name pairing
            // is set only by these lines, so changing it changes which table answers to which
            // name.
            colors.RibbonTabItemColors.Clear();
            Office2007RibbonTabItemColorTable item1 = Office2007ColorSetup.CreateBlueRibbonTabItemColors(factory);
            item1.Name = Enum.GetName(typeof(eRibbonTabColor), eRibbonTabColor.Default);
            colors.RibbonTabItemColors.Add(item1);

            item1 = Office2007ColorSetup.CreateOliveRibbonTabItemColors(factory);
            item1.Name = Enum.GetName(typeof(eRibbonTabColor), eRibbonTabColor.Green);
            colors.RibbonTabItemColors.Add(item1);

            item1 = Office2007ColorSetup.CreateSilverRibbonTabItemColors(factory);
            item1.Name = Enum.GetName(typeof(eRibbonTabColor), eRibbonTabColor.Magenta);
            colors.RibbonTabItemColors.Add(item1);

            item1 = Office2007ColorSetup.CreateYellowRibbonTabItemColors(factory);
            item1.Name = Enum.GetName(typeof(eRibbonTabColor), eRibbonTabColor.Orange);
            colors.RibbonTabItemColors.Add(item1);

            // RibbonControl is replaced with a fresh table rather than edited, so any member not
            // set below keeps the new table's default. TabsBackground uses the same value at both
            // ends of its gradient, which gives a flat fill.
            colors.RibbonControl = new Office2007RibbonColorTable();
            colors.RibbonControl.TabsBackground = new LinearGradientColorTable(factory.GetColor(5460819), factory.GetColor(5460819));
            colors.RibbonControl.InnerBorder = new LinearGradientColorTable(factory.GetColor(13554393), factory.GetColor(12500670));
            colors.RibbonControl.OuterBorder = new LinearGradientColorTable(factory.GetColor(5460819), factory.GetColor(5197647));
            colors.RibbonControl.TabDividerBorder = factory.GetColor(4276545);
            colors.RibbonControl.TabDividerBorderLight = factory.GetColor(6710886);
            colors.RibbonControl.PanelTopBackground = new LinearGradientColorTable(factory.GetColor(14146528), factory.GetColor(12699343));
            colors.RibbonControl.PanelBottomBackground = new LinearGradientColorTable(factory.GetColor(11844549), factory.GetColor(15461355));
            // The three start button states are parsed from strings returned by
            // StringLookup.StringTable.GetString through GradientBrushFactory.ColorFromString.
            // Unlike the colors around them, they never pass through factory, so the factory has
            // no effect on them.
            colors.RibbonControl.StartButtonDefault = Drawing.GradientBrushFactory.ColorFromString(StringLookup.StringTable.GetString(86628));
            colors.RibbonControl.StartButtonMouseOver = Drawing.GradientBrushFactory.ColorFromString(StringLookup.StringTable.GetString(86720));
            colors.RibbonControl.StartButtonPressed = Drawing.GradientBrushFactory.ColorFromString(StringLookup.StringTable.GetString(86806));

            // ItemGroup is edited in place rather than replaced, so any of its members not
            // assigned here keep their earlier values.
            colors.ItemGroup.TopBackground = new LinearGradientColorTable(factory.GetColor(14081759), factory.GetColor(14410468));
            colors.ItemGroup.BottomBackground = new LinearGradientColorTable(factory.GetColor(13883610), factory.GetColor(14738919));
            colors.ItemGroup.InnerBorder = new LinearGradientColorTable(factory.GetColor(14673638), factory.GetColor(15593713));
            colors.ItemGroup.OuterBorder = new LinearGradientColorTable(factory.GetColor(11384763), factory.GetColor(9213338));
            // Color.FromArgb(alpha, color) keeps the RGB of the factory's result and replaces its
            // alpha. 196 out of 255 is about 77% opacity for the dark divider, and 128 is about
            // 50% for the light one, whatever alpha the factory returned.
            colors.ItemGroup.ItemGroupDividerDark = Color.FromArgb(196, factory.GetColor(13553358));
            colors.ItemGroup.ItemGroupDividerLight = Color.FromArgb(128, factory.GetColor(16777215));

            // The toolbar top and bottom backgrounds are separate two-color gradients. The popup
            // toolbar background ends in Color.Empty instead of a second factory color, and
            // StatusBarTopBorderLight is set to Color.Empty as well.
            colors.Bar.ToolbarTopBackground = new LinearGradientColorTable(factory.GetColor(3355443), factory.GetColor(3882566));
            colors.Bar.ToolbarBottomBackground = new LinearGradientColorTable(factory.GetColor(3092528), factory.GetColor(4539717));
            colors.Bar.ToolbarBottomBorder = factory.GetColor(5000268);
            colors.Bar.PopupToolbarBackground = new LinearGradientColorTable(factory.GetColor(16448250), Color.Empty);
            colors.Bar.PopupToolbarBorder = factory.GetColor(3092271);
            colors.Bar.StatusBarTopBorder = factory.GetColor(3355443);
            colors.Bar.StatusBarTopBorderLight = Color.Empty;
            // StatusBarAltBackground is cleared before the four stops are added, so repeated runs
            // don't pile up stops. The stops sit at 0, 0.4, 0.4 and 1, with two different colors
            // both placed at 0.4.
            colors.Bar.StatusBarAltBackground.Clear();
            colors.Bar.StatusBarAltBackground.Add(new BackgroundColorBlend(factory.GetColor(13026758), 0f));
            colors.Bar.StatusBarAltBackground.Add(new BackgroundColorBlend(factory.GetColor(11842740), 0.4f));
            colors.Bar.StatusBarAltBackground.Add(new BackgroundColorBlend(factory.GetColor(9935000), 0.4f));
            colors.Bar.StatusBarAltBackground.Add(new BackgroundColorBlend(factory.GetColor(4738130), 1f));

            // Button Item Colors
            colors.ButtonItemColors.Clear();
            // All three button color lists are emptied together before any is refilled, so each
            // ends up holding only the entries added below.
            colors.RibbonButtonItemColors.Clear();
            colors.MenuButtonItemColors.Clear();

            Office2007ButtonItemColorTable buttonItemColorTable;
            // Three of the builders take a bool. This list passes false to them and the ribbon and
            // menu lists pass true. The other three builders take only factory and are called the
            // same way for both lists.
            buttonItemColorTable = Office2007ColorSetup.CreateButtonItemColors(false, factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.Orange);
            colors.ButtonItemColors.Add(buttonItemColorTable);
            buttonItemColorTable = Office2007ColorSetup.CreateSilverButtonItemColors(factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.OrangeWithBackground);
            colors.ButtonItemColors.Add(buttonItemColorTable);
            buttonItemColorTable = Office2007ColorSetup.CreateOliveButtonItemColors(false, factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.Blue);
            colors.ButtonItemColors.Add(buttonItemColorTable);
            buttonItemColorTable = Office2007ColorSetup.CreateDefaultButtonColorTable(factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.BlueWithBackground);
            colors.ButtonItemColors.Add(buttonItemColorTable);
            buttonItemColorTable = 
                Office2007ColorSetup.CreateButtonColorTable
                (false, factory);
            buttonItemColorTable.Name = 
                Enum.GetName(
                    typeof(eButtonColor), 
                    eButtonColor.Magenta);
            colors.ButtonItemColors.Add(buttonItemColorTable);
            buttonItemColorTable = 
                Office2007ColorSetup.CreateAlternateButtonColorTable(
                    factory);
            buttonItemColorTable.Name = 
                Enum.GetName(typeof(
                    eButtonColor), eButtonColor.MagentaWithBackground
                    );
            colors.ButtonItemColors.Add(buttonItemColorTable);

            // The ribbon list gets the same six names in the same order as ButtonItemColors. Each
            // name here is paired with a separate call to the same builder, with true where the
            // builder accepts the flag.
            buttonItemColorTable = 
                Office2007ColorSetup.CreateButtonItemColors(true, factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.Orange);
            colors.RibbonButtonItemColors.Add(buttonItemColorTable);
            buttonItemColorTable = Office2007ColorSetup.CreateSilverButtonItemColors(factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.OrangeWithBackground);
            colors.RibbonButtonItemColors.Add(buttonItemColorTable);
            buttonItemColorTable = Office2007ColorSetup.CreateOliveButtonItemColors(true, factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.Blue);
            colors.RibbonButtonItemColors.Add(buttonItemColorTable);
            buttonItemColorTable = Office2007ColorSetup.CreateDefaultButtonColorTable(factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.BlueWithBackground);
            colors.RibbonButtonItemColors.Add(buttonItemColorTable);
            buttonItemColorTable = Office2007ColorSetup.CreateButtonColorTable(true, factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.Magenta);
            colors.RibbonButtonItemColors.Add(buttonItemColorTable);
            buttonItemColorTable = Office2007ColorSetup.CreateAlternateButtonColorTable(factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.MagentaWithBackground);
            colors.RibbonButtonItemColors.Add(buttonItemColorTable);

            // The menu list holds one entry. It comes from a new call to
            // CreateButtonItemColors(true), which is then given its own text colors before being
            // added.
            buttonItemColorTable = Office2007ColorSetup.CreateButtonItemColors(true, factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.Orange);
            // Default text gets one value and the MouseOver, Checked, Expanded and Pressed states
            // all share factory.GetColor(0). These overrides are applied only to the table
            // returned by the call just above.
            buttonItemColorTable.Default.Text = factory.GetColor(16777215);
            buttonItemColorTable.MouseOver.Text = factory.GetColor(0);
            buttonItemColorTable.Checked.Text = factory.GetColor(0);
            buttonItemColorTable.Expanded.Text = factory.GetColor(0);
            buttonItemColorTable.Pressed.Text = factory.GetColor(0);
            colors.MenuButtonItemColors.Add(buttonItemColorTable);
            // These two go into ButtonItemColors, not the ribbon list, so ButtonItemColors ends
            // with eight entries. The orb table from ButtonItemStaticColorTables is added without
            // setting its Name here.
            buttonItemColorTable = Office2007ColorSetup.CreateBaseColorTableWithDefaultOverrides(factory);
            buttonItemColorTable.Name = Enum.GetName(typeof(eButtonColor), eButtonColor.Office2007WithBackground);
            colors.ButtonItemColors.Add(buttonItemColorTable);
            colors.ButtonItemColors.Add(ButtonItemStaticColorTables.CreateBlueOrbColorTable(factory));

            // Ribbon Tab Group Color
            colors.RibbonTabGroupColors.Clear();
            // The tab group list is cleared and refilled with four tables named by
            // eRibbonTabGroupColor. The default builder maps to Default, alternate to Magenta,
            // plain to Green and highlight to Orange.
            Office2007RibbonTabGroupColorTable tgroupColors = Office2007ColorSetup.CreateRibbonTabGroupColorTable(factory);
            tgroupColors.Name = Enum.GetName(typeof(eRibbonTabGroupColor), eRibbonTabGroupColor.Default);
            colors.RibbonTabGroupColors.Add(tgroupColors);
            tgroupColors = Office2007ColorSetup.CreateRibbonTabGroupAlternateColorTable(factory);
            tgroupColors.Name = Enum.GetName(typeof(eRibbonTabGroupColor), eRibbonTabGroupColor.Magenta);
            colors.RibbonTabGroupColors.Add(tgroupColors);
            tgroupColors = Office2007ColorSetup.CreateRibbonTabGroupPlainColorTable(factory);
            tgroupColors.Name = Enum.GetName(typeof(eRibbonTabGroupColor), eRibbonTabGroupColor.Green);
            colors.RibbonTabGroupColors.Add(tgroupColors);
            tgroupColors = Office2007ColorSetup.CreateRibbonTabGroupHighlightColorTable(factory);
            tgroupColors.Name = Enum.GetName(typeof(eRibbonTabGroupColor), eRibbonTabGroupColor.Orange);
            colors.RibbonTabGroupColors.Add(tgroupColors);

            // Each menu part is a gradient whose second color is Color.Empty, and the start color
            // alone comes from the factory.
            colors.Menu.Background = new LinearGradientColorTable(factory.GetColor(16448250), Color.Empty);
            colors.Menu.Border = new LinearGradientColorTable(factory.GetColor(8816262), Color.Empty);
            colors.Menu.Side = new LinearGradientColorTable(factory.GetColor(15331054), Color.Empty);
            colors.Menu.SideBorder = new LinearGradientColorTable(factory.GetColor(12961221), Color.Empty);
            colors.Menu.SideBorderLight = new LinearGradientColorTable(factory.GetColor(16119285), Color.Empty);
            colors.Menu.SideUnused = new LinearGradientColorTable(factory.GetColor(15066597), Color.Empty);
            // FileBackgroundBlend is cleared, then two stops at 0 and 1 are added in one AddRange
            // through the local blends3. blends3 holds what the property returned.
            colors.Menu.FileBackgroundBlend.Clear();
            BackgroundColorBlendCollection blends3 = colors.Menu.FileBackgroundBlend;
            BackgroundColorBlend[] blends4 = new BackgroundColorBlend[] { new BackgroundColorBlend(factory.GetColor(5328976), 0f), new BackgroundColorBlend(factory.GetColor(5131855), 1f) };
            blends3.AddRange(blends4);
            colors.Menu.FileContainerBorder = factory.GetColor(7040113);
            colors.Menu.FileContainerBorderLight = factory.GetColor(7040113);
            colors.Menu.FileColumnOneBackground = factory.GetColor(16448250);
            colors.Menu.FileColumnOneBorder = factory.GetColor(12961221);
            colors.Menu.FileColumnTwoBackground = factory.GetColor(15330030);
            // The bottom container blend is cleared and refilled with four stops at 0, 0.4, 0.4
            // and 1, the same layout as the status bar alt background.
            colors.Menu.FileBottomContainerBackgroundBlend.Clear();
            BackgroundColorBlendCollection blends5 = colors.Menu.FileBottomContainerBackgroundBlend;
            BackgroundColorBlend[] blends6 = new BackgroundColorBlend[] { new BackgroundColorBlend(factory.GetColor(4408914), 0f), new BackgroundColorBlend(factory.GetColor(3948618), 0.4f), new BackgroundColorBlend(factory.GetColor(3092271), 0.4f), new BackgroundColorBlend(factory.GetColor(4210752), 1f) };
            blends5.AddRange(blends6);
            // Combo box Default gives its three expand parts parameterless
            // LinearGradientColorTable instances. The Standalone, MouseOver and DroppedDown states
            // give them real colors.
            colors.ComboBox.Default.Background = factory.GetColor(15263976);
            colors.ComboBox.Default.Border = factory.GetColor(9013641);
            colors.ComboBox.Default.ExpandBackground = new LinearGradientColorTable();
            colors.ComboBox.Default.ExpandBorderInner = new LinearGradientColorTable();
            colors.ComboBox.Default.ExpandBorderOuter = new LinearGradientColorTable();
            colors.ComboBox.Default.ExpandText = factory.GetColor(8158332);
            colors.ComboBox.DefaultStandalone.Background = factory.GetColor(16777215);
            colors.ComboBox.DefaultStandalone.Border = factory.GetColor(9013641);
            // Standalone and the two states after it pass 90 as the third constructor argument of
            // their expand gradients. Their outer borders end in Color.Empty.
            colors.ComboBox.DefaultStandalone.ExpandBackground = new LinearGradientColorTable(factory.GetColor(15528181), factory.GetColor(14673131), 90);
            colors.ComboBox.DefaultStandalone.ExpandBorderInner = new LinearGradientColorTable();
            colors.ComboBox.DefaultStandalone.ExpandBorderOuter = new LinearGradientColorTable(factory.GetColor(12040119), Color.Empty, 90);
            colors.ComboBox.DefaultStandalone.ExpandText = factory.GetColor(0);
            // MouseOver and DroppedDown keep the same Border value as Default and Standalone. Only
            // their Background and expand gradients differ.
            colors.ComboBox.MouseOver.Background = factory.GetColor(16777215);
            colors.ComboBox.MouseOver.Border = factory.GetColor(9013641);
            colors.ComboBox.MouseOver.ExpandBackground = new LinearGradientColorTable(factory.GetColor(16776418), factory.GetColor(16770981), 90);
            colors.ComboBox.MouseOver.ExpandBorderInner = new LinearGradientColorTable(factory.GetColor(16777211), factory.GetColor(16776435), 90);
            colors.ComboBox.MouseOver.ExpandBorderOuter = new LinearGradientColorTable(factory.GetColor(14405273), Color.Empty, 90);
            colors.ComboBox.MouseOver.ExpandText = factory.GetColor(0);
            colors.ComboBox.DroppedDown.Background = factory.GetColor(16777215);
            colors.ComboBox.DroppedDown.Border = factory.GetColor(9013641);
            colors.ComboBox.DroppedDown.ExpandBackground = new LinearGradientColorTable(factory.GetColor(15392959), factory.GetColor(16766038), 90);
            colors.ComboBox.DroppedDown.ExpandBorderInner = new LinearGradientColorTable(factory.GetColor(15854549), factory.GetColor(16770708), 90);
            colors.ComboBox.DroppedDown.ExpandBorderOuter = new LinearGradientColorTable(factory.GetColor(10129251), Color.Empty, 90);
            colors.ComboBox.DroppedDown.ExpandText = factory.GetColor(0);
            // All three dialog launcher states share the same glyph and shade colors. Default sets
            // only those two, while MouseOver and Pressed also set backgrounds and borders.
            colors.DialogLauncher.Default.DialogLauncher = factory.GetColor(6645872);
            colors.DialogLauncher.Default.DialogLauncherShade = factory.GetColor(15461355);
            colors.DialogLauncher.MouseOver.DialogLauncher = factory.GetColor(6645872);
            colors.DialogLauncher.MouseOver.DialogLauncherShade = factory.GetColor(15461355);
            colors.DialogLauncher.MouseOver.TopBackground = new LinearGradientColorTable(factory.GetColor(16776415), factory.GetColor(16773031));
            colors.DialogLauncher.MouseOver.BottomBackground = new LinearGradientColorTable(factory.GetColor(16767349), factory.GetColor(16769944));
            colors.DialogLauncher.MouseOver.InnerBorder = new LinearGradientColorTable(factory.GetColor(16777211), factory.GetColor(16776178));
            colors.DialogLauncher.MouseOver.OuterBorder = new LinearGradientColorTable(factory.GetColor(14405273), Color.Empty);
            colors.DialogLauncher.Pressed.DialogLauncher = factory.GetColor(6645872);
            colors.DialogLauncher.Pressed.DialogLauncherShade = factory.GetColor(15461355);
            colors.DialogLauncher.Pressed.TopBackground = new LinearGradientColorTable(factory.GetColor(15261373), factory.GetColor(15386253));
            colors.DialogLauncher.Pressed.BottomBackground = new LinearGradientColorTable(factory.GetColor(16754488), factory.GetColor(16763982));
            colors.DialogLauncher.Pressed.InnerBorder = new LinearGradientColorTable(factory.GetColor(15788756), factory.GetColor(16769937));
            colors.DialogLauncher.Pressed.OuterBorder = new LinearGradientColorTable(factory.GetColor(10129251), factory.GetColor(11576434));

            // Legacy Colors
            Office2007ColorSetup.ApplyLegacyColors(colors.LegacyColors, factory);

            // System Button Colors
            colors.SystemButton.Default = new Office2007SystemButtonStateColorTable();
            // SystemButton.Default was just replaced with a new state table. Only its foreground
            // gradient and two shades are set, so its backgrounds, highlights and borders keep the
            // new table's defaults.
            colors.SystemButton.Default.Foreground = new LinearGradientColorTable(factory.GetColor(8686741), factory.GetColor(10463671));
            colors.SystemButton.Default.LightShade = factory.GetColor(10463671);
            colors.SystemButton.Default.DarkShade = factory.GetColor(8487040);
            colors.SystemButton.MouseOver = new Office2007SystemButtonStateColorTable();
            colors.SystemButton.MouseOver.Foreground = new LinearGradientColorTable(factory.GetColor(3552565), factory.GetColor(5199715));
            colors.SystemButton.MouseOver.LightShade = factory.GetColor(10199464);
            colors.SystemButton.MouseOver.DarkShade = factory.GetColor(4541526);

            // Both MouseOver highlights fade from a factory color to Color.Transparent. The
            // transparent end never goes through factory.
            colors.SystemButton.MouseOver.TopBackground = new LinearGradientColorTable(factory.GetColor(11647169), factory.GetColor(8950945));
            colors.SystemButton.MouseOver.BottomBackground = new LinearGradientColorTable(factory.GetColor(6845829), factory.GetColor(10334657));
            colors.SystemButton.MouseOver.TopHighlight = new LinearGradientColorTable(factory.GetColor(13489114), Color.Transparent);
            colors.SystemButton.MouseOver.BottomHighlight = new LinearGradientColorTable(factory.GetColor(11918836), Color.Transparent);
            colors.SystemButton.MouseOver.OuterBorder = new LinearGradientColorTable(factory.GetColor(5726317), factory.GetColor(6054505));
            colors.SystemButton.MouseOver.InnerBorder = new LinearGradientColorTable(factory.GetColor(13489114), factory.GetColor(14344163));
            // Pressed gets a new table with the full set of members, like MouseOver: foreground,
            // shades, both backgrounds, both highlights and both borders.
            colors.SystemButton.Pressed = new Office2007SystemButtonStateColorTable();
            colors.SystemButton.Pressed.Foreground = new LinearGradientColorTable(factory.GetColor(7171180), factory.GetColor(9148068));
            colors.SystemButton.Pressed.LightShade = factory.GetColor(8358036);
            colors.SystemButton.Pressed.DarkShade = factory.GetColor(7171180);
            colors.SystemButton.Pressed.TopBackground = new LinearGradientColorTable(factory.GetColor(3618615), factory.GetColor(2829099));
            colors.SystemButton.Pressed.TopHighlight = new LinearGradientColorTable(factory.GetColor(6842472), Color.Transparent);
            colors.SystemButton.Pressed.BottomBackground = new LinearGradientColorTable(factory.GetColor(0), factory.GetColor(461067));
            colors.SystemButton.Pressed.BottomHighlight = new LinearGradientColorTable(factory.GetColor(5335426), Color.Transparent);
            colors.SystemButton.Pressed.OuterBorder = new LinearGradientColorTable(factory.GetColor(2237481), factory.GetColor(1644825));
            colors.SystemButton.Pressed.InnerBorder = new LinearGradientColorTable(factory.GetColor(4605510), factory.GetColor(3355443));

            // Form Colors
            colors.Form.Active.BorderColors = new Color[] { factory.GetColor(3092271), factory.GetColor(5066061), factory.GetColor(6710886), factory.GetColor(4210752) };
            // The inactive border array has four colors, matching the four in the active array
            // above.
            colors.Form.Inactive.BorderColors = new Color[] { factory.GetColor(9605778), factory.GetColor(10461087), factory.GetColor(11250603), factory.GetColor(10066329) };

            // Only the active caption gets CaptionBottomBorder, a two-color array. The inactive
            // caption below leaves that member as it was.
            colors.Form.Active.CaptionTopBackground = new LinearGradientColorTable(factory.GetColor(4409170), factory.GetColor(3816773));
            colors.Form.Active.CaptionBottomBackground = new LinearGradientColorTable(factory.GetColor(3092528), factory.GetColor(4079166));
            colors.Form.Active.CaptionBottomBorder = new Color[] { factory.GetColor(4737096), factory.GetColor(4868682) };
            colors.Form.Active.CaptionText = factory.GetColor(11457023);
            colors.Form.Active.CaptionTextExtra = factory.GetColor(16777215);

            // The inactive caption uses the same value for CaptionText and CaptionTextExtra.
            colors.Form.Inactive.CaptionTopBackground = new LinearGradientColorTable(factory.GetColor(10132641), factory.GetColor(9935004));
            colors.Form.Inactive.CaptionBottomBackground = new LinearGradientColorTable(factory.GetColor(9605778), factory.GetColor(10132122));
            colors.Form.Inactive.CaptionText = factory.GetColor(14803425);
            colors.Form.Inactive.CaptionTextExtra = factory.GetColor(14803425);

            // The form-wide back and text colors are set once and don't depend on the active or
            // inactive state.
            colors.Form.BackColor = factory.GetColor(8224125);
            colors.Form.TextColor = factory.GetColor(16777215);

            // Quick Access Toolbar
            colors.QuickAccessToolbar.Active.TopBackground = new LinearGradientColorTable(factory.GetColor(8093316), factory.GetColor(7961472));
            // Active and Inactive both set InnerBorderColor to Color.Empty. Standalone below sets
            // it and leaves MiddleBorderColor empty instead.
            colors.QuickAccessToolbar.Active.BottomBackground = new LinearGradientColorTable(factory.GetColor(7171694), factory.GetColor(4473924));
            colors.QuickAccessToolbar.Active.OutterBorderColor = factory.GetColor(4671303);
            colors.QuickAccessToolbar.Active.MiddleBorderColor = factory.GetColor(3487029);
            colors.QuickAccessToolbar.Active.InnerBorderColor = Color.Empty;

            colors.QuickAccessToolbar.Inactive.TopBackground = new LinearGradientColorTable(factory.GetColor(10987434), factory.GetColor(11776950));
            colors.QuickAccessToolbar.Inactive.BottomBackground = new LinearGradientColorTable(factory.GetColor(11382189), factory.GetColor(9803157));
            colors.QuickAccessToolbar.Inactive.OutterBorderColor = factory.GetColor(11119017);
            colors.QuickAccessToolbar.Inactive.MiddleBorderColor = factory.GetColor(6118749);
            colors.QuickAccessToolbar.Inactive.InnerBorderColor = Color.Empty;

            // The standalone top background is a parameterless LinearGradientColorTable, while its
            // bottom background gets two factory colors.
            colors.QuickAccessToolbar.Standalone.TopBackground = new LinearGradientColorTable();
            colors.QuickAccessToolbar.Standalone.BottomBackground = new LinearGradientColorTable(factory.GetColor(9277587), factory.GetColor(8750985));
            colors.QuickAccessToolbar.Standalone.OutterBorderColor = factory.GetColor(6119524);
            colors.QuickAccessToolbar.Standalone.MiddleBorderColor = Color.Empty;
            colors.QuickAccessToolbar.Standalone.InnerBorderColor = factory.GetColor(13356238);

            // The QAT customize menu label uses the same background value as DialogLauncherShade
            // and the ribbon panel bottom end.
            colors.QuickAccessToolbar.QatCustomizeMenuLabelBackground = factory.GetColor(15461355);
            colors.QuickAccessToolbar.QatCustomizeMenuLabelText = factory.GetColor(4605510);

            // Only the first glass border color goes through factory. The second is built directly
            // with Color.FromArgb. Alpha 132 is about 52% opacity and 80 about 31%. Active and
            // Inactive get identical glass borders.
            colors.QuickAccessToolbar.Active.GlassBorder = new LinearGradientColorTable(factory.GetColor(Color.FromArgb(132, Color.Black)), Color.FromArgb(80, Color.Black));
            colors.QuickAccessToolbar.Inactive.GlassBorder = new LinearGradientColorTable(factory.GetColor(Color.FromArgb(132, Color.Black)), Color.FromArgb(80, Color.Black));

            // Tab Colors
            colors.TabControl.Default = new Office2007TabItemStateColorTable();
            // TabControl.Default was just replaced with a new state table. Each of the three tab
            // states gets two gradients, two borders and a text color.
            colors.TabControl.Default.TopBackground = new LinearGradientColorTable(factory.GetColor(14212322), factory.GetColor(11845063));
            colors.TabControl.Default.BottomBackground = new LinearGradientColorTable(factory.GetColor(13949407), factory.GetColor(15461355));
            colors.TabControl.Default.InnerBorder = factory.GetColor(15461355);
            colors.TabControl.Default.OuterBorder = factory.GetColor(4605510);
            colors.TabControl.Default.Text = factory.GetColor(3158064);

            colors.TabControl.MouseOver = new Office2007TabItemStateColorTable();
            // The MouseOver state has its own table with five members, the same shape as Default.
            colors.TabControl.MouseOver.TopBackground = new LinearGradientColorTable(factory.GetColor(16776683), factory.GetColor(16772264));
            colors.TabControl.MouseOver.BottomBackground = new LinearGradientColorTable(factory.GetColor(16767577), factory.GetColor(16770701));
            colors.TabControl.MouseOver.InnerBorder = factory.GetColor(16777211);
            colors.TabControl.MouseOver.OuterBorder = factory.GetColor(11967859);
            colors.TabControl.MouseOver.Text = factory.GetColor(3552822);

            colors.TabControl.Selected = new Office2007TabItemStateColorTable();
            // Selected passes Color.White through the factory's Color overload. Its bottom
            // gradient uses one value at both ends, which gives a flat fill.
            colors.TabControl.Selected.TopBackground = new LinearGradientColorTable(factory.GetColor(Color.White), factory.GetColor(16250871));
            colors.TabControl.Selected.BottomBackground = new LinearGradientColorTable(factory.GetColor(16250871), factory.GetColor(16250871));
            colors.TabControl.Selected.InnerBorder = factory.GetColor(Color.White);
            colors.TabControl.Selected.OuterBorder = factory.GetColor(4605510);
            colors.TabControl.Selected.Text = factory.GetColor(2565927);

            // TabBackground and TabPanelBackground share the same end color but differ at the
            // start.
            colors.TabControl.TabBackground = new LinearGradientColorTable(factory.GetColor(16645629), factory.GetColor(12829635));
            colors.TabControl.TabPanelBackground = new LinearGradientColorTable(factory.GetColor(16250871), factory.GetColor(12829635));
            colors.TabControl.TabPanelBorder = factory.GetColor(4605510);

            // item is a local alias for colors.CheckBoxItem. Its four states are filled member by
            // member with the same six members each.
            Office2007CheckBoxColorTable item = colors.CheckBoxItem;
            item.Default.CheckBackground = new LinearGradientColorTable(factory.GetColor(16053492), Color.Empty);
            item.Default.CheckBorder = factory.GetColor(8684676);
            // FromArgb overrides the factory's alpha on both ends. 0xc0 is 192, about 75% opacity,
            // and 0xa4 is 164, about 64%.
            item.Default.CheckInnerBackground = new LinearGradientColorTable(Color.FromArgb(0xc0, factory.GetColor(10661049)), Color.FromArgb(0xa4, factory.GetColor(16185078)));
            item.Default.CheckInnerBorder = factory.GetColor(10661049);
            item.Default.CheckSign = new LinearGradientColorTable(factory.GetColor(5204093), Color.Empty);
            item.Default.Text = factory.GetColor(0);
            item.MouseOver.CheckBackground = new LinearGradientColorTable(factory.GetColor(16053492), Color.Empty);
            item.MouseOver.CheckBorder = factory.GetColor(8684676);
            // MouseOver ends its inner background at alpha 0x80, which is 128 or about 50%.
            // Default, Pressed and Disabled use 0xa4 there.
            item.MouseOver.CheckInnerBackground = new LinearGradientColorTable(Color.FromArgb(0xc0, factory.GetColor(16438650)), Color.FromArgb(0x80, factory.GetColor(16709863)));
            item.MouseOver.CheckInnerBorder = factory.GetColor(16438650);
            item.MouseOver.CheckSign = new LinearGradientColorTable(factory.GetColor(5204093), Color.Empty);
            item.MouseOver.Text = factory.GetColor(0);
            item.Pressed.CheckBackground = new LinearGradientColorTable(factory.GetColor(15068407), Color.Empty);
            item.Pressed.CheckBorder = factory.GetColor(8684676);
            item.Pressed.CheckInnerBackground = new LinearGradientColorTable(Color.FromArgb(0xc0, factory.GetColor(15894822)), Color.FromArgb(0xa4, factory.GetColor(16774357)));
            item.Pressed.CheckInnerBorder = factory.GetColor(15894822);
            item.Pressed.CheckSign = new LinearGradientColorTable(factory.GetColor(5204093), Color.Empty);
            item.Pressed.Text = factory.GetColor(0);
            // Disabled uses one value for both its CheckSign start and its Text.
            item.Disabled.CheckBackground = new LinearGradientColorTable(factory.GetColor(16777215), Color.Empty);
            item.Disabled.CheckBorder = factory.GetColor(11448757);
            item.Disabled.CheckInnerBackground = new LinearGradientColorTable(Color.FromArgb(0xc0, factory.GetColor(14738149)), Color.FromArgb(0xa4, factory.GetColor(16514043)));
            item.Disabled.CheckInnerBorder = factory.GetColor(14738149);
            item.Disabled.CheckSign = new LinearGradientColorTable(factory.GetColor(9276813), Color.Empty);
            item.Disabled.Text = factory.GetColor(9276813);

            // The scroll bar tables are set up by a separate helper that receives the whole table
            // and the factory.
            Office2007ColorSetup.ConfigureScrollBarColorTable(colors, factory);

            // The black theme pass runs here, in the middle of the sequence. Assignments after
            // this line replace whatever it set on the same members, and it can replace anything
            // assigned above.
            Office2007ColorSetup.ApplyBlackTheme(colors, factory);

            // Progress indicator
            Office2007ProgressBarColorTable bar2 = colors.ProgressBarItem;
            // The progress bar gradients take integers directly in the GradientColorTable
            // constructor, so these values do not go through factory. The borders do go through
            // it.
            bar2.BackgroundColors = new GradientColorTable(8882571, 9934999);
            bar2.OuterBorder = factory.GetColor(13421772);
            bar2.InnerBorder = factory.GetColor(2434341);
            // Chunk is the only base color that differs between the normal, paused and error bars.
            // Background, borders and ChunkShadow are the same in all three.
            bar2.Chunk = new GradientColorTable(6788896, 12779350, 0);
            // The overlay starts as an empty GradientColorTable, gets LinearGradientAngle 90, and
            // then receives four stops. Their alphas fall from 0xa4 (164) to 0x80 (128) to 0x40
            // (64), ending in Color.Transparent at 1, with two stops both at 0.5.
            bar2.ChunkOverlay = new GradientColorTable();
            bar2.ChunkOverlay.LinearGradientAngle = 90;
            BackgroundColorBlendCollection blends = bar2.ChunkOverlay.Colors;
            BackgroundColorBlend[] blends2 = new BackgroundColorBlend[] { new BackgroundColorBlend(Color.FromArgb(0xa4, factory.GetColor(15663063)), 0f), new BackgroundColorBlend(Color.FromArgb(0x80, factory.GetColor(9286228)), 0.5f), new BackgroundColorBlend(Color.FromArgb(0x40, factory.GetColor(6918699)), 0.5f), new BackgroundColorBlend(Color.Transparent, 1f) };
            blends.AddRange(blends2);
            // ChunkShadow takes the same integers in all three bars.
            bar2.ChunkShadow = new GradientColorTable(8750469, 9474448, 0);

            // The paused bar repeats the structure of the normal bar. Only the chunk colors and
            // overlay colors differ, and its first overlay alpha is 0xc0 (192) instead of 0xa4.
            Office2007ProgressBarColorTable bar3 = colors.ProgressBarItemPaused;
            bar3.BackgroundColors = new GradientColorTable(8882571, 9934999);
            bar3.OuterBorder = factory.GetColor(13421772);
            bar3.InnerBorder = factory.GetColor(2434341);
            bar3.Chunk = new GradientColorTable(11446016, 16776653, 0);
            bar3.ChunkOverlay = new GradientColorTable();
            bar3.ChunkOverlay.LinearGradientAngle = 90;
            BackgroundColorBlendCollection blends7 = bar3.ChunkOverlay.Colors;
            BackgroundColorBlend[] blends8 = new BackgroundColorBlend[] { new BackgroundColorBlend(Color.FromArgb(0xc0, factory.GetColor(16776099)), 0f), new BackgroundColorBlend(Color.FromArgb(0x80, factory.GetColor(13814272)), 0.5f), new BackgroundColorBlend(Color.FromArgb(0x40, factory.GetColor(16708608)), 0.5f), new BackgroundColorBlend(Color.Transparent, 1f) };
            blends7.AddRange(blends8);
            bar3.ChunkShadow = new GradientColorTable(8750469, 9474448, 0);

            // The error bar follows the same structure as the paused one, including the 0xc0, 0x80
            // and 0x40 overlay alphas, with its own chunk and overlay colors.
            Office2007ProgressBarColorTable bar4 = colors.ProgressBarItemError;
            bar4.BackgroundColors = new GradientColorTable(8882571, 9934999);
            bar4.OuterBorder = factory.GetColor(13421772);
            bar4.InnerBorder = factory.GetColor(2434341);
            bar4.Chunk = new GradientColorTable(13762560, 16764365, 0);
            bar4.ChunkOverlay = new GradientColorTable();
            bar4.ChunkOverlay.LinearGradientAngle = 90;
            BackgroundColorBlendCollection blends9 = bar4.ChunkOverlay.Colors;
            BackgroundColorBlend[] blends10 = new BackgroundColorBlend[] { new BackgroundColorBlend(Color.FromArgb(0xc0, factory.GetColor(16748431)), 0f), new BackgroundColorBlend(Color.FromArgb(0x80, factory.GetColor(13762560)), 0.5f), new BackgroundColorBlend(Color.FromArgb(0x40, factory.GetColor(16646144)), 0.5f), new BackgroundColorBlend(Color.Transparent, 1f) };
            blends9.AddRange(blends10);
            bar4.ChunkShadow = new GradientColorTable(8750469, 9474448, 0);

            // Gallery
            Office2007GalleryColorTable gallery = colors.Gallery;
            // Gallery is edited in place, and only its three group label colors are set.
            gallery.GroupLabelBackground = factory.GetColor(15461355);
            gallery.GroupLabelText = factory.GetColor(0);
            gallery.GroupLabelBorder = factory.GetColor(12961221);

            // List View Ex
            colors.ListViewEx.Border = factory.GetColor(5002076);
            // These ListViewEx values are read again later by CreateListViewExStyle, so they must
            // be assigned before that style is built.
            colors.ListViewEx.ColumnBackground = new LinearGradientColorTable(factory.GetColor(16777215), factory.GetColor(13948891));
            colors.ListViewEx.ColumnSeparator = factory.GetColor(9542052);
            colors.ListViewEx.SelectionBackground = new LinearGradientColorTable(factory.GetColor(10997232), Color.Empty);
            colors.ListViewEx.SelectionBorder = factory.GetColor(14938111);

            // Navigation pane
            colors.NavigationPane.ButtonBackground = new GradientColorTable();
            // Four stops at 0, 0.4, 0.4 and 1 are added to a newly created table. These are the
            // same four values and positions that SideBarPanelItemDefault receives further down.
            colors.NavigationPane.ButtonBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(16316665), 0f));
            colors.NavigationPane.ButtonBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(14672612), 0.4f));
            colors.NavigationPane.ButtonBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(13093841), 0.4f));
            colors.NavigationPane.ButtonBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(14409442), 1f));

            // Super Tooltip
            colors.SuperTooltip.BackgroundColors = new LinearGradientColorTable(factory.GetColor(16777215), factory.GetColor(15000816));
            // The tooltip text color matches the value used for ToolbarBottomBorder.
            colors.SuperTooltip.TextColor = factory.GetColor(5000268);

            // colors2 is a local alias for colors.Slider. The Default, MouseOver and Pressed
            // states are built explicitly, and Disabled is derived from Default afterwards.
            Office2007SliderColorTable colors2 = colors.Slider;
            colors2.Default.LabelColor = factory.GetColor(16777215);
            colors2.Default.PartBackground = new GradientColorTable();
            colors2.Default.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(16777215), 0f));
            // Default's part background has six stops at 0, 0.15, 0.5, 0.5, 0.85 and 1. MouseOver
            // and Pressed use 0.2 where Default uses 0.15.
            colors2.Default.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(15724527), 0.15f));
            colors2.Default.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(12501699), 0.5f));
            colors2.Default.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(7106936), 0.5f));
            colors2.Default.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(14474462), 0.85f));
            colors2.Default.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(16777215), 1f));
            colors2.Default.PartBorderColor = factory.GetColor(3751750);
            // Alpha 0x1c is 28, about 11% opacity, for the light border. Alpha 0xa8 is 168, about
            // 66%, for the light foreground. MouseOver and Pressed use the same two alphas.
            colors2.Default.PartBorderLightColor = Color.FromArgb(0x1c, factory.GetColor(16777215));
            colors2.Default.PartForeColor = factory.GetColor(5989228);
            colors2.Default.PartForeLightColor = Color.FromArgb(0xa8, factory.GetColor(15395562));
            colors2.Default.TrackLineColor = factory.GetColor(2434341);
            colors2.Default.TrackLineLightColor = factory.GetColor(13421772);
            // MouseOver gets a new PartBackground with six stops, plus border, foreground and
            // track colors. Its track line colors equal Default's.
            colors2.MouseOver.LabelColor = factory.GetColor(16777215);
            colors2.MouseOver.PartBackground = new GradientColorTable();
            colors2.MouseOver.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(16777215), 0f));
            colors2.MouseOver.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(16777214), 0.2f));
            colors2.MouseOver.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(16046995), 0.5f));
            colors2.MouseOver.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(15645223), 0.5f));
            colors2.MouseOver.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(16576191), 0.85f));
            colors2.MouseOver.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(16445650), 1f));
            colors2.MouseOver.PartBorderColor = factory.GetColor(2960685);
            colors2.MouseOver.PartBorderLightColor = Color.FromArgb(0x1c, factory.GetColor(16777215));
            colors2.MouseOver.PartForeColor = factory.GetColor(6775369);
            colors2.MouseOver.PartForeLightColor = Color.FromArgb(0xa8, factory.GetColor(16774356));
            colors2.MouseOver.TrackLineColor = factory.GetColor(2434341);
            colors2.MouseOver.TrackLineLightColor = factory.GetColor(13421772);
            // Pressed mirrors MouseOver's layout and reuses MouseOver's PartBorderColor. It
            // differs in its stop colors and its foreground colors.
            colors2.Pressed.LabelColor = factory.GetColor(16777215);
            colors2.Pressed.PartBackground = new GradientColorTable();
            colors2.Pressed.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(15109178), 0f));
            colors2.Pressed.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(15901267), 0.2f));
            colors2.Pressed.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(16368011), 0.5f));
            colors2.Pressed.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(15958807), 0.5f));
            colors2.Pressed.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(16301446), 0.85f));
            colors2.Pressed.PartBackground.Colors.Add(new BackgroundColorBlend(factory.GetColor(15979188), 1f));
            colors2.Pressed.PartBorderColor = factory.GetColor(2960685);
            colors2.Pressed.PartBorderLightColor = Color.FromArgb(0x1c, factory.GetColor(16777215));
            colors2.Pressed.PartForeColor = factory.GetColor(6771523);
            colors2.Pressed.PartForeLightColor = Color.FromArgb(0xa8, factory.GetColor(16768187));
            colors2.Pressed.TrackLineColor = factory.GetColor(2434341);
            colors2.Pressed.TrackLineLightColor = factory.GetColor(13421772);
            // factory2 is a ColorBlendFactory built from ColorScheme.GetColor(13619151). It is
            // used only for the disabled slider colors below.
            ColorBlendFactory factory2 = new ColorBlendFactory(ColorScheme.GetColor(13619151));
            // The disabled label color goes through factory like the other states. Only the values
            // copied from Default go through factory2.
            colors2.Disabled.LabelColor = factory.GetColor(9276813);
            colors2.Disabled.PartBackground = new GradientColorTable();
            // The disabled part background copies each Default stop in order, passing its color
            // through factory2 and keeping its position. Default's six stops at 0 to 1 become six
            // disabled stops at the same positions. This loop reads Default, so it must stay after
            // the Default block.
            foreach (BackgroundColorBlend blend in colors2.Default.PartBackground.Colors)
            {
                colors2.Disabled.PartBackground.Colors.Add(new BackgroundColorBlend(factory2.GetColor(blend.Color), blend.Position));
            }
            // Each remaining disabled color is Default's already-resolved color passed through
            // factory2. Changing a Default value above therefore also changes its disabled
            // counterpart.
            colors2.Disabled.PartBorderColor = factory2.GetColor(colors2.Default.PartBorderColor);
            colors2.Disabled.PartBorderLightColor = factory2.GetColor(colors2.Default.PartBorderLightColor);
            colors2.Disabled.PartForeColor = factory2.GetColor(colors2.Default.PartForeColor);
            colors2.Disabled.PartForeLightColor = factory2.GetColor(colors2.Default.PartForeLightColor);
            colors2.Disabled.TrackLineColor = factory2.GetColor(colors2.Default.TrackLineColor);
            colors2.Disabled.TrackLineLightColor = factory2.GetColor(colors2.Default.TrackLineLightColor);

            // Column header and row states each get a background and a border. The column header
            // gradients pass 90 as the third constructor argument.
            colors.DataGridView.ColumnHeaderNormalBorder = factory.GetColor(11974326);
            colors.DataGridView.ColumnHeaderNormalBackground = new LinearGradientColorTable(factory.GetColor(16316664), factory.GetColor(14606046), 90);
            colors.DataGridView.ColumnHeaderSelectedBackground = new LinearGradientColorTable(factory.GetColor(16374175), factory.GetColor(15843679), 90);
            colors.DataGridView.ColumnHeaderSelectedBorder = factory.GetColor(15897910);
            colors.DataGridView.ColumnHeaderSelectedMouseOverBackground = new LinearGradientColorTable(factory.GetColor(16766349), factory.GetColor(15897146), 90);
            colors.DataGridView.ColumnHeaderSelectedMouseOverBorder = factory.GetColor(15897910);
            colors.DataGridView.ColumnHeaderMouseOverBackground = new LinearGradientColorTable(factory.GetColor(14737632), factory.GetColor(12829635), 90);
            colors.DataGridView.ColumnHeaderMouseOverBorder = factory.GetColor(11974326);
            colors.DataGridView.ColumnHeaderPressedBackground = new LinearGradientColorTable(factory.GetColor(14737632), factory.GetColor(12829635), 90);
            colors.DataGridView.ColumnHeaderPressedBorder = factory.GetColor(16777215);
            // Row backgrounds use the single-color LinearGradientColorTable constructor.
            // RowSelectedMouseOver, RowMouseOver and RowPressed share one value.
            colors.DataGridView.RowNormalBackground = new LinearGradientColorTable(factory.GetColor(15592941));
            colors.DataGridView.RowNormalBorder = factory.GetColor(11974326);
            colors.DataGridView.RowSelectedBackground = new LinearGradientColorTable(factory.GetColor(16766349));
            colors.DataGridView.RowSelectedBorder = factory.GetColor(15897910);
            colors.DataGridView.RowSelectedMouseOverBackground = new LinearGradientColorTable(factory.GetColor(15843420));
            colors.DataGridView.RowSelectedMouseOverBorder = factory.GetColor(15897910);
            colors.DataGridView.RowMouseOverBackground = new LinearGradientColorTable(factory.GetColor(15843420));
            colors.DataGridView.RowMouseOverBorder = factory.GetColor(11974326);
            colors.DataGridView.RowPressedBackground = new LinearGradientColorTable(factory.GetColor(15843420));
            colors.DataGridView.RowPressedBorder = factory.GetColor(16777215);
            colors.DataGridView.GridColor = factory.GetColor(13686757);
            // The selector's normal and mouse-over states use the same border, dark and light
            // border, and sign colors. Only their backgrounds differ.
            colors.DataGridView.SelectorBackground = new LinearGradientColorTable(factory.GetColor(13224393));
            colors.DataGridView.SelectorBorder = factory.GetColor(11974326);
            colors.DataGridView.SelectorBorderDark = factory.GetColor(13421772);
            colors.DataGridView.SelectorBorderLight = factory.GetColor(15461355);
            colors.DataGridView.SelectorSign = new LinearGradientColorTable(factory.GetColor(8224125), factory.GetColor(6776679));
            colors.DataGridView.SelectorMouseOverBackground = new LinearGradientColorTable(factory.GetColor(11382189), factory.GetColor(10461087));
            colors.DataGridView.SelectorMouseOverBorder = factory.GetColor(11974326);
            colors.DataGridView.SelectorMouseOverBorderDark = factory.GetColor(13421772);
            colors.DataGridView.SelectorMouseOverBorderLight = factory.GetColor(15461355);
            colors.DataGridView.SelectorMouseOverSign = new LinearGradientColorTable(factory.GetColor(8224125), factory.GetColor(6776679));

            // AdvTree Colors
            colors.AdvTree = new TreeColorTable();
            // A new TreeColorTable is created and then filled by ApplyBlueTreeColorsAlt. The call
            // must come after the new table is assigned, or it would fill the old one.
            TreeThemes.TreeThemeColors.ApplyBlueTreeColorsAlt(colors.AdvTree, factory);

            // Crumb Colors
            colors.CrumbBarItemView = new CrumbBarItemViewColorTable();
            // table11 is reused for each crumb state: a new table is made, stored on its state
            // property, then filled. Default sets only Foreground.
            CrumbBarItemViewStateColorTable table11 =
                new CrumbBarItemViewStateColorTable();
            colors.CrumbBarItemView.Default = table11;
            table11.Foreground = factory.GetColor(0);
            // The MouseOver background is a new collection filled by one AddRange. Its colors and
            // borders come from string-table entries passed to factory.GetColor's string overload.
            table11 = new CrumbBarItemViewStateColorTable();
            colors.CrumbBarItemView.MouseOver = table11;
            table11.Foreground = factory.GetColor(0);
            table11.Background = new BackgroundColorBlendCollection();
            BackgroundColorBlendCollection blends11 = table11.Background;
            // Four stops at 0, 0.4, 0.4 and 1, each from a separate string-table entry.
            BackgroundColorBlend[] blends12 = new BackgroundColorBlend[] { new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(86900)), 0f), new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(86920)), 0.4f), new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(86940)), 0.4f), new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(86960)), 1f) };
            blends11.AddRange(blends12);
            table11.Border = factory.GetColor(StringLookup.StringTable.GetString(86980));
            table11.BorderLight = factory.GetColor(StringLookup.StringTable.GetString(87000));
            // MouseOverInactive follows the same pattern as MouseOver, with its own seven
            // string-table entries.
            table11 = new CrumbBarItemViewStateColorTable();
            colors.CrumbBarItemView.MouseOverInactive = table11;
            table11.Foreground = factory.GetColor(0);
            table11.Background = new BackgroundColorBlendCollection();
            BackgroundColorBlendCollection blends13 = table11.Background;
            BackgroundColorBlend[] blends14 = new BackgroundColorBlend[] { new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(87020)), 0f), new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(87040)), 0.4f), new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(87060)), 0.4f), new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(87080)), 1f) };
            blends13.AddRange(blends14);
            table11.Border = factory.GetColor(StringLookup.StringTable.GetString(87100));
            table11.BorderLight = factory.GetColor(StringLookup.StringTable.GetString(87120));
            // Pressed gets five stops instead of four, at 0, 0.1, 0.6, 0.6 and 1, followed by its
            // two border colors.
            table11 = new CrumbBarItemViewStateColorTable();
            colors.CrumbBarItemView.Pressed = table11;
            table11.Foreground = factory.GetColor(0);
            table11.Background = new BackgroundColorBlendCollection();
            BackgroundColorBlendCollection blends15 = table11.Background;
            BackgroundColorBlend[] blends16 = new BackgroundColorBlend[] { new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(87140)), 0f), new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(87160)), 0.1f), new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(87180)), 0.6f), new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(87200)), 0.6f), new BackgroundColorBlend(factory.GetColor(StringLookup.StringTable.GetString(87220)), 1f) };
            blends15.AddRange(blends16);
            table11.Border = factory.GetColor(StringLookup.StringTable.GetString(87240));
            table11.BorderLight = factory.GetColor(StringLookup.StringTable.GetString(87260));

            // Style classes
            colors.StyleClasses.Clear();
            // The gallery container style is built inline with a one-pixel solid border, corner
            // diameter 2 and rounded corners. Each style is added under its own Class key.
            ElementStyle elementStyle = new ElementStyle();
            elementStyle.Class = ElementStyleClassKeys.RibbonGalleryContainerKey;
            elementStyle.BorderColor = factory.GetColor(11316396);
            elementStyle.Border = eStyleBorderType.Solid;
            elementStyle.BorderWidth = 1;
            elementStyle.CornerDiameter = 2;
            elementStyle.CornerType = eCornerType.Rounded;
            elementStyle.BackColor = factory.GetColor(14344930);
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            // These builders receive the whole color table, so they see every value assigned above
            // this point. Moving them earlier would give them earlier values.
            elementStyle = Office2007ColorSetup.CreateItemLabelStyle(colors);
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            elementStyle = Office2007ColorSetup.CreateMenuItemTextStyle(colors);
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            elementStyle = Office2007ColorSetup.CreateSubItemDescriptionStyle(colors);
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            elementStyle = Office2007ColorSetup.CreateTabItemTextStyle(colors);
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            elementStyle = Office2007ColorSetup.CreateQuickActionButtonTextStyle(colors);
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            // The label, text box and later menu item normal text styles all receive the same
            // value used for the combo box borders.
            elementStyle = Office2007ColorSetup.CreateLabelItemTextStyle(factory.GetColor(9013641));
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            elementStyle = Office2007ColorSetup.CreateTextBoxItemTextStyle(factory.GetColor(9013641));
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            // The separator style is told which color scheme to follow by the explicit
            // eOffice2007ColorScheme.Black argument.
            elementStyle = Office2007ColorSetup.CreateSeparatorItemStyle(factory, eOffice2007ColorScheme.Black);
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            // List View Ex
            elementStyle = Office2007ColorSetup.CreateListViewExStyle(colors.ListViewEx);
            // This style is built from the ListViewEx table filled earlier in this method.
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            // The bar text style is built from colors.Bar, after the toolbar and status bar colors
            // were set above.
            elementStyle = Office2007ColorSetup.CreateBarTextStyle(colors.Bar);
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            elementStyle = Office2007ColorSetup.CreateMenuItemNormalTextStyle(factory.GetColor(9013641));
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            // The list box column header and top status bar styles receive the same three values
            // that DataGridView's ColumnHeaderNormalBackground and ColumnHeaderNormalBorder use.
            elementStyle = Office2007ColorSetup.CreateListBoxColumnHeaderStyle(factory.GetColor(16316664), factory.GetColor(14606046), factory.GetColor(11974326));
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            elementStyle = Office2007ColorSetup.CreateTopStatusBarStyle(factory.GetColor(16316664), factory.GetColor(14606046), factory.GetColor(11974326));
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            // The default text style receives factory.GetColor(0), the same value used for many
            // Text members above.
            elementStyle = Office2007ColorSetup.CreateDefaultTextStyle(factory.GetColor(0));
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            // The gallery background style combines Color.White through the factory with two
            // string-table colors.
            elementStyle = Office2007ColorSetup.CreateRibbonGalleryBackgroundStyle(factory.GetColor(Color.White), factory.GetColor(StringLookup.StringTable.GetString(87280)), factory.GetColor(StringLookup.StringTable.GetString(87300)));
            colors.StyleClasses.Add(elementStyle.Class, elementStyle);

            // SideBar
            colors.SideBar.Background = new LinearGradientColorTable(factory.GetColor(Color.White));
            // The side bar background uses the single-color gradient constructor with Color.White
            // passed through factory.
            colors.SideBar.Border = factory.GetColor(10988982);
            colors.SideBar.SideBarPanelItemText = factory.GetColor(Color.Black);
            colors.SideBar.SideBarPanelItemDefault = new GradientColorTable();
            // The default panel item uses the same four colors and positions as
            // NavigationPane.ButtonBackground.
            colors.SideBar.SideBarPanelItemDefault.Colors.Add(new BackgroundColorBlend(factory.GetColor(16316665), 0f));
            colors.SideBar.SideBarPanelItemDefault.Colors.Add(new BackgroundColorBlend(factory.GetColor(14672612), 0.4f));
            colors.SideBar.SideBarPanelItemDefault.Colors.Add(new BackgroundColorBlend(factory.GetColor(13093841), 0.4f));
            colors.SideBar.SideBarPanelItemDefault.Colors.Add(new BackgroundColorBlend(factory.GetColor(14409442), 1f));
            // Expanded, MouseOver and Pressed each get a new GradientColorTable with four stops at
            // 0, 0.4, 0.4 and 1.
            colors.SideBar.SideBarPanelItemExpanded = new GradientColorTable();
            colors.SideBar.SideBarPanelItemExpanded.Colors.Add(new BackgroundColorBlend(factory.GetColor(16505781), 0f));
            colors.SideBar.SideBarPanelItemExpanded.Colors.Add(new BackgroundColorBlend(factory.GetColor(16697208), 0.4f));
            colors.SideBar.SideBarPanelItemExpanded.Colors.Add(new BackgroundColorBlend(factory.GetColor(16692310), 0.4f));
            colors.SideBar.SideBarPanelItemExpanded.Colors.Add(new BackgroundColorBlend(factory.GetColor(16640927), 1f));
            colors.SideBar.SideBarPanelItemMouseOver = new GradientColorTable();
            colors.SideBar.SideBarPanelItemMouseOver.Colors.Add(new BackgroundColorBlend(factory.GetColor(16776409), 0f));
            colors.SideBar.SideBarPanelItemMouseOver.Colors.Add(new BackgroundColorBlend(factory.GetColor(16770957), 0.4f));
            colors.SideBar.SideBarPanelItemMouseOver.Colors.Add(new BackgroundColorBlend(factory.GetColor(16766792), 0.4f));
            colors.SideBar.SideBarPanelItemMouseOver.Colors.Add(new BackgroundColorBlend(factory.GetColor(16770963), 1f));
            colors.SideBar.SideBarPanelItemPressed = new GradientColorTable();
            colors.SideBar.SideBarPanelItemPressed.Colors.Add(new BackgroundColorBlend(factory.GetColor(16300137), 0f));
            colors.SideBar.SideBarPanelItemPressed.Colors.Add(new BackgroundColorBlend(factory.GetColor(16622433), 0.4f));
            colors.SideBar.SideBarPanelItemPressed.Colors.Add(new BackgroundColorBlend(factory.GetColor(16484924), 0.4f));
            colors.SideBar.SideBarPanelItemPressed.Colors.Add(new BackgroundColorBlend(factory.GetColor(16694112), 1f));

            // Warning Box colors
            colors.WarningBox.BackColor = factory.GetColor(Color.FromArgb(64, 64, 64));
            // These four warning box colors are built with Color.FromArgb(r, g, b), which gives
            // full alpha, and are then passed through factory like the rest.
            colors.WarningBox.WarningBorderColor = factory.GetColor(Color.FromArgb(86, 86, 86));
            colors.WarningBox.WarningBackColor1 = factory.GetColor(Color.FromArgb(255, 255, 255));
            colors.WarningBox.WarningBackColor2 = factory.GetColor(Color.FromArgb(234, 234, 234));
        }
    }
}
