/*
 * Fills an AdvTree TreeColorTable with one fixed color theme per method. Each method builds new
 * selection color sets, two expand-glyph tables and a grid line color from the given ColorFactory,
 * then assigns them onto the table, replacing what those properties held. Nothing is read from the
 * table or kept between calls, so when several methods run on one table the last one wins.
 * ApplyBlueTreeColors, ApplyStandardTreeColors and ApplyBlueTreeColorsAlt set the same values
 * property for property. ApplySilverTreeColors changes only the full-row, highlight, hot-tracking
 * and grid line colors.
 */
using System.Runtime.CompilerServices;

namespace TreeThemes
{
    /// <summary>
    /// Holds only static methods. Each call allocates its own fill, border and color table objects,
    /// so two tables themed by separate calls share none of them.
    /// </summary>
    internal class TreeThemeColors
    {
        /// <summary>
        /// Each color comes from factory.GetColor with a hex value; the node marker and inner
        /// border calls pass an extra leading number (64, 96, 192 or 228) before the hex.
        /// Properties are assigned in this order: Selection, ExpandTriangle, ExpandRectangle,
        /// ExpandEllipse, GridLines. A call that stops partway leaves the table with the properties
        /// set up to that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyBlueTreeColors(QuasaVex.AdvTree.Display.TreeColorTable table, QuasaVex.Rendering.ColorFactory factory)
        {
            QuasaVex.AdvTree.Display.TreeSelectionColors TreeSelectionColors = new QuasaVex.AdvTree.Display.TreeSelectionColors();
            // The selection set is attached before any of its members are set. The members are
            // then written through the local TreeSelectionColors, one slot per block below.
            table.Selection = TreeSelectionColors;
            // SelectionColorTable is a scratch variable. Each block creates a new table, sets a
            // fill and any borders, and stores it into one slot of TreeSelectionColors before the
            // variable is reassigned, so every slot gets its own object.
            QuasaVex.AdvTree.Display.SelectionColorTable SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // Full-row selection gets only a Fill; Border and InnerBorder are left unset.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xa7cdf0));
            TreeSelectionColors.FullRowSelect = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // The inactive full-row fill 0xe5e5e5 recurs as the inactive marker fill and as the
            // end color of both two-color gradients below.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xe5e5e5));
            TreeSelectionColors.FullRowSelectInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // Active marker: the fill and border use the same hex 0x316ac5 and differ only in the
            // leading value, 64 for the fill and 96 for the border.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(64, 0x316ac5));
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(96, 0x316ac5), 1);
            TreeSelectionColors.NodeMarker = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // The inactive marker keeps the 64/96 leading values but uses 0xe5e5e5 for the fill
            // and 0x000000 for the border.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(64, 0xe5e5e5));
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(96, 0x000000), 1);
            TreeSelectionColors.NodeMarkerInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // HighlightCells is a second local set to the new table. The Fill is written through
            // HighlightCells, while Border and InnerBorder are written through
            // SelectionColorTable, which is the variable stored into the HighlightCells slot.
            QuasaVex.AdvTree.Display.SelectionColorTable HighlightCells = SelectionColorTable;
            QuasaVex.AdvTree.Display.TreeExpandColorTable ExpandTriangle;
            // Four stops at positions 0, 0.4, 0.4 and 1, with the two middle stops sharing 0.4 but
            // using different colors, 0xffe78d then 0xffd748. This overload gets only the stop
            // array; the two-color gradients below add 90F and the expand gradient adds 45.
            HighlightCells.Fill = new QuasaVex.WinForms.Drawing.GradientFill(new QuasaVex.WinForms.Drawing.ColorStop[] { new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xfffcd9), 0F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffe78d), 0.4F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffd748), 0.4F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffe793), 1F) });
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0xddcf9b), 1);
            // The inner border passes 192 before 0xfff2be, while the outer border above passes its
            // hex alone.
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(192, 0xfff2be), 1);
            TreeSelectionColors.HighlightCells = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // Inactive highlight: a two-color gradient from 0xfafafb to 0xe5e5e5 with 90F, a
            // 0xd9d9d9 border, and a 0xffffff inner border with leading 228.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.GradientFill(factory.GetColor(0xfafafb), factory.GetColor(0xe5e5e5), 90F);
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0xd9d9d9), 1);
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(228, 0xffffff), 1);
            TreeSelectionColors.HighlightCellsInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // Hot tracking repeats the inactive highlight's three values exactly, but in new
            // objects, so editing this block changes only NodeHotTracking. The silver theme is the
            // only method where the two differ.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.GradientFill(factory.GetColor(0xfafafb), factory.GetColor(0xe5e5e5), 90F);
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0xd9d9d9), 1);
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(228, 0xffffff), 1);
            TreeSelectionColors.NodeHotTracking = SelectionColorTable;
            // Triangle glyph table: a border and a fill for each of four states (collapse,
            // collapse mouse-over, expand and expand mouse-over), eight properties in all. No
            // Foreground is set here, unlike the rectangle table built next.
            ExpandTriangle = new QuasaVex.AdvTree.Display.TreeExpandColorTable();
            ExpandTriangle.CollapseBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x000000), 1);
            ExpandTriangle.CollapseFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x595959));
            // Both mouse-over states share the 0x1cc4f7 border, but their fills differ: 0x82dffb
            // when collapsed and 0xccedfa when expanded.
            ExpandTriangle.CollapseMouseOverBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x1cc4f7), 1);
            ExpandTriangle.CollapseMouseOverFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x82dffb));
            // The expanded state's normal colors are a 0x848484 border with a 0xffffff fill.
            ExpandTriangle.ExpandBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x848484), 1);
            ExpandTriangle.ExpandFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xffffff));
            ExpandTriangle.ExpandMouseOverBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x1cc4f7), 1);
            ExpandTriangle.ExpandMouseOverFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xccedfa));
            // Stored before the variable is reassigned to the next table.
            table.ExpandTriangle = (ExpandTriangle);
            // Second glyph table, assigned to both ExpandRectangle and ExpandEllipse at the end of
            // the block.
            ExpandTriangle = new QuasaVex.AdvTree.Display.TreeExpandColorTable();
            ExpandTriangle.CollapseForeground = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x000000));
            ExpandTriangle.CollapseBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x969696), 1);
            // ExpandRectangle is a second local used only for the CollapseFill write below; every
            // other property in this block is written and read through ExpandTriangle.
            QuasaVex.AdvTree.Display.TreeExpandColorTable ExpandRectangle = ExpandTriangle;
            // Three stops: 0xffffff at 0 and at 0.4, then 0xb6b6b6 at 1, with a trailing 45.
            ExpandRectangle.CollapseFill = new QuasaVex.WinForms.Drawing.GradientFill(new QuasaVex.WinForms.Drawing.ColorStop[] { new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffffff), 0F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffffff), 0.4F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xb6b6b6), 1F) }, 45);
            // The next nine lines copy the three collapse values into the collapse mouse-over,
            // expand and expand mouse-over states, so all four states share one foreground, border
            // and fill. These lines read CollapseForeground, CollapseBorder and CollapseFill, so
            // they must stay after those three are set, or they would copy whatever the properties
            // held before.
            ExpandTriangle.CollapseMouseOverForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.CollapseMouseOverBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.CollapseMouseOverFill = ExpandTriangle.CollapseFill;
            ExpandTriangle.ExpandForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.ExpandBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.ExpandFill = ExpandTriangle.CollapseFill;
            ExpandTriangle.ExpandMouseOverForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.ExpandMouseOverBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.ExpandMouseOverFill = ExpandTriangle.CollapseFill;
            // Rectangle and ellipse glyphs are given the same table variable, so they get
            // identical colors.
            table.ExpandRectangle = (ExpandTriangle);
            table.ExpandEllipse = (ExpandTriangle);
            // GridLines takes a color directly rather than a fill or border object: 0xe1e1e1 here
            // and 0xededed in the silver theme.
            table.GridLines = (factory.GetColor(0xe1e1e1));
        }

        /// <summary>
        /// Sets the same values as ApplyBlueTreeColors, property for property and in the same
        /// order. The two bodies are separate, so a color changed in one is not reflected in the
        /// other, and keeping them alike means editing both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyStandardTreeColors(QuasaVex.AdvTree.Display.TreeColorTable table, QuasaVex.Rendering.ColorFactory factory)
        {
            QuasaVex.AdvTree.Display.TreeSelectionColors TreeSelectionColors = new QuasaVex.AdvTree.Display.TreeSelectionColors();
            table.Selection = TreeSelectionColors;
            QuasaVex.AdvTree.Display.SelectionColorTable SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // Full-row fill 0xa7cdf0, shared with both blue methods; silver uses 0xc4e8fa here.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xa7cdf0));
            TreeSelectionColors.FullRowSelect = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xe5e5e5));
            TreeSelectionColors.FullRowSelectInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // The marker fill and border, here and in the inactive block, are the same in all four
            // methods.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(64, 0x316ac5));
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(96, 0x316ac5), 1);
            TreeSelectionColors.NodeMarker = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(64, 0xe5e5e5));
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(96, 0x000000), 1);
            TreeSelectionColors.NodeMarkerInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            QuasaVex.AdvTree.Display.SelectionColorTable HighlightCells = SelectionColorTable;
            QuasaVex.AdvTree.Display.TreeExpandColorTable ExpandTriangle;
            // Same four-stop highlight with the shared 0.4 position; silver replaces it with a
            // two-stop gradient.
            HighlightCells.Fill = new QuasaVex.WinForms.Drawing.GradientFill(new QuasaVex.WinForms.Drawing.ColorStop[] { new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xfffcd9), 0F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffe78d), 0.4F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffd748), 0.4F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffe793), 1F) });
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0xddcf9b), 1);
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(192, 0xfff2be), 1);
            TreeSelectionColors.HighlightCells = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.GradientFill(factory.GetColor(0xfafafb), factory.GetColor(0xe5e5e5), 90F);
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0xd9d9d9), 1);
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(228, 0xffffff), 1);
            TreeSelectionColors.HighlightCellsInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // Hot tracking again copies the inactive highlight values into separate objects.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.GradientFill(factory.GetColor(0xfafafb), factory.GetColor(0xe5e5e5), 90F);
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0xd9d9d9), 1);
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(228, 0xffffff), 1);
            TreeSelectionColors.NodeHotTracking = SelectionColorTable;
            // The expand triangle, rectangle and ellipse values from here on match every other
            // method.
            ExpandTriangle = new QuasaVex.AdvTree.Display.TreeExpandColorTable();
            ExpandTriangle.CollapseBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x000000), 1);
            ExpandTriangle.CollapseFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x595959));
            ExpandTriangle.CollapseMouseOverBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x1cc4f7), 1);
            ExpandTriangle.CollapseMouseOverFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x82dffb));
            ExpandTriangle.ExpandBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x848484), 1);
            ExpandTriangle.ExpandFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xffffff));
            ExpandTriangle.ExpandMouseOverBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x1cc4f7), 1);
            ExpandTriangle.ExpandMouseOverFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xccedfa));
            table.ExpandTriangle = (ExpandTriangle);
            ExpandTriangle = new QuasaVex.AdvTree.Display.TreeExpandColorTable();
            ExpandTriangle.CollapseForeground = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x000000));
            ExpandTriangle.CollapseBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x969696), 1);
            QuasaVex.AdvTree.Display.TreeExpandColorTable ExpandRectangle = ExpandTriangle;
            ExpandRectangle.CollapseFill = new QuasaVex.WinForms.Drawing.GradientFill(new QuasaVex.WinForms.Drawing.ColorStop[] { new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffffff), 0F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffffff), 0.4F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xb6b6b6), 1F) }, 45);
            ExpandTriangle.CollapseMouseOverForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.CollapseMouseOverBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.CollapseMouseOverFill = ExpandTriangle.CollapseFill;
            ExpandTriangle.ExpandForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.ExpandBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.ExpandFill = ExpandTriangle.CollapseFill;
            ExpandTriangle.ExpandMouseOverForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.ExpandMouseOverBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.ExpandMouseOverFill = ExpandTriangle.CollapseFill;
            table.ExpandRectangle = (ExpandTriangle);
            table.ExpandEllipse = (ExpandTriangle);
            // Same 0xe1e1e1 grid line color as both blue methods.
            table.GridLines = (factory.GetColor(0xe1e1e1));
        }

        /// <summary>
        /// Produces the same table contents as ApplyBlueTreeColors and ApplyStandardTreeColors.
        /// Calling any of the three after another leaves the table's values as they were, though
        /// every themed property gets new objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyBlueTreeColorsAlt(QuasaVex.AdvTree.Display.TreeColorTable table, QuasaVex.Rendering.ColorFactory factory)
        {
            QuasaVex.AdvTree.Display.TreeSelectionColors TreeSelectionColors = new QuasaVex.AdvTree.Display.TreeSelectionColors();
            // As in the other methods, Selection is the first table property replaced.
            table.Selection = TreeSelectionColors;
            QuasaVex.AdvTree.Display.SelectionColorTable SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xa7cdf0));
            TreeSelectionColors.FullRowSelect = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xe5e5e5));
            TreeSelectionColors.FullRowSelectInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(64, 0x316ac5));
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(96, 0x316ac5), 1);
            TreeSelectionColors.NodeMarker = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(64, 0xe5e5e5));
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(96, 0x000000), 1);
            TreeSelectionColors.NodeMarkerInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // Fill goes through HighlightCells, while the borders and the stored slot go through
            // SelectionColorTable.
            QuasaVex.AdvTree.Display.SelectionColorTable HighlightCells = SelectionColorTable;
            QuasaVex.AdvTree.Display.TreeExpandColorTable ExpandTriangle;
            HighlightCells.Fill = new QuasaVex.WinForms.Drawing.GradientFill(new QuasaVex.WinForms.Drawing.ColorStop[] { new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xfffcd9), 0F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffe78d), 0.4F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffd748), 0.4F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffe793), 1F) });
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0xddcf9b), 1);
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(192, 0xfff2be), 1);
            TreeSelectionColors.HighlightCells = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.GradientFill(factory.GetColor(0xfafafb), factory.GetColor(0xe5e5e5), 90F);
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0xd9d9d9), 1);
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(228, 0xffffff), 1);
            TreeSelectionColors.HighlightCellsInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // NodeHotTracking matches HighlightCellsInactive here, as in the blue theme.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.GradientFill(factory.GetColor(0xfafafb), factory.GetColor(0xe5e5e5), 90F);
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0xd9d9d9), 1);
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(228, 0xffffff), 1);
            TreeSelectionColors.NodeHotTracking = SelectionColorTable;
            ExpandTriangle = new QuasaVex.AdvTree.Display.TreeExpandColorTable();
            ExpandTriangle.CollapseBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x000000), 1);
            ExpandTriangle.CollapseFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x595959));
            ExpandTriangle.CollapseMouseOverBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x1cc4f7), 1);
            ExpandTriangle.CollapseMouseOverFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x82dffb));
            ExpandTriangle.ExpandBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x848484), 1);
            ExpandTriangle.ExpandFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xffffff));
            ExpandTriangle.ExpandMouseOverBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x1cc4f7), 1);
            ExpandTriangle.ExpandMouseOverFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xccedfa));
            // The triangle table is stored before the variable is rebuilt.
            table.ExpandTriangle = (ExpandTriangle);
            ExpandTriangle = new QuasaVex.AdvTree.Display.TreeExpandColorTable();
            ExpandTriangle.CollapseForeground = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x000000));
            ExpandTriangle.CollapseBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x969696), 1);
            QuasaVex.AdvTree.Display.TreeExpandColorTable ExpandRectangle = ExpandTriangle;
            ExpandRectangle.CollapseFill = new QuasaVex.WinForms.Drawing.GradientFill(new QuasaVex.WinForms.Drawing.ColorStop[] { new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffffff), 0F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffffff), 0.4F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xb6b6b6), 1F) }, 45);
            ExpandTriangle.CollapseMouseOverForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.CollapseMouseOverBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.CollapseMouseOverFill = ExpandTriangle.CollapseFill;
            ExpandTriangle.ExpandForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.ExpandBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.ExpandFill = ExpandTriangle.CollapseFill;
            ExpandTriangle.ExpandMouseOverForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.ExpandMouseOverBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.ExpandMouseOverFill = ExpandTriangle.CollapseFill;
            // Rectangle and ellipse share one table, as in the other themes.
            table.ExpandRectangle = (ExpandTriangle);
            table.ExpandEllipse = (ExpandTriangle);
            table.GridLines = (factory.GetColor(0xe1e1e1));
        }

        /// <summary>
        /// Keeps the node marker, inactive full-row and expand-glyph values of the other three
        /// methods. It changes FullRowSelect, the three highlight and hot-tracking sets, and
        /// GridLines, in the same assignment order as theirs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplySilverTreeColors(QuasaVex.AdvTree.Display.TreeColorTable table, QuasaVex.Rendering.ColorFactory factory)
        {
            QuasaVex.AdvTree.Display.TreeSelectionColors TreeSelectionColors = new QuasaVex.AdvTree.Display.TreeSelectionColors();
            table.Selection = TreeSelectionColors;
            QuasaVex.AdvTree.Display.SelectionColorTable SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // 0xc4e8fa in place of the 0xa7cdf0 full-row fill used by the other methods.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xc4e8fa));
            TreeSelectionColors.FullRowSelect = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // The inactive full-row fill stays 0xe5e5e5.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xe5e5e5));
            TreeSelectionColors.FullRowSelectInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(64, 0x316ac5));
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(96, 0x316ac5), 1);
            TreeSelectionColors.NodeMarker = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(64, 0xe5e5e5));
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(96, 0x000000), 1);
            TreeSelectionColors.NodeMarkerInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            QuasaVex.AdvTree.Display.SelectionColorTable HighlightCells = SelectionColorTable;
            QuasaVex.AdvTree.Display.TreeExpandColorTable ExpandTriangle;
            // Two stops, 0xf1f8fd at 0 and 0xd5effc at 1, instead of the four-stop gradient with
            // two stops at 0.4.
            HighlightCells.Fill = new QuasaVex.WinForms.Drawing.GradientFill(new QuasaVex.WinForms.Drawing.ColorStop[] { new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xf1f8fd), 0F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xd5effc), 1F) });
            // Border 0x99defd and inner border 0xf6fbfd, the inner one still with leading 192.
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x99defd), 1);
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(192, 0xf6fbfd), 1);
            TreeSelectionColors.HighlightCells = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // The inactive highlight starts at 0xf8f8f8 instead of 0xfafafb but still ends at
            // 0xe5e5e5 with 90F. Its inner border takes 0xfafafb, and the 0xd9d9d9 border is
            // unchanged.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.GradientFill(factory.GetColor(0xf8f8f8), factory.GetColor(0xe5e5e5), 90F);
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0xd9d9d9), 1);
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(228, 0xfafafb), 1);
            TreeSelectionColors.HighlightCellsInactive = SelectionColorTable;
            SelectionColorTable = new QuasaVex.AdvTree.Display.SelectionColorTable();
            // Hot tracking gets its own values instead of repeating the inactive highlight: a
            // gradient from 0xf5fafd to 0xe8f5fd with 90F, a 0xd8f0fa border, and a 0xf8fcfe inner
            // border with leading 228.
            SelectionColorTable.Fill = new QuasaVex.WinForms.Drawing.GradientFill(factory.GetColor(0xf5fafd), factory.GetColor(0xe8f5fd), 90F);
            SelectionColorTable.Border = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0xd8f0fa), 1);
            SelectionColorTable.InnerBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(228, 0xf8fcfe), 1);
            TreeSelectionColors.NodeHotTracking = SelectionColorTable;
            // The expand triangle colors match the other three methods exactly.
            ExpandTriangle = new QuasaVex.AdvTree.Display.TreeExpandColorTable();
            ExpandTriangle.CollapseBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x000000), 1);
            ExpandTriangle.CollapseFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x595959));
            ExpandTriangle.CollapseMouseOverBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x1cc4f7), 1);
            ExpandTriangle.CollapseMouseOverFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x82dffb));
            ExpandTriangle.ExpandBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x848484), 1);
            ExpandTriangle.ExpandFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xffffff));
            ExpandTriangle.ExpandMouseOverBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x1cc4f7), 1);
            ExpandTriangle.ExpandMouseOverFill = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0xccedfa));
            table.ExpandTriangle = (ExpandTriangle);
            // The rectangle and ellipse table, with all nine state properties taken from the
            // collapse values, also matches the other methods.
            ExpandTriangle = new QuasaVex.AdvTree.Display.TreeExpandColorTable();
            ExpandTriangle.CollapseForeground = new QuasaVex.WinForms.Drawing.SolidFill(factory.GetColor(0x000000));
            ExpandTriangle.CollapseBorder = new QuasaVex.WinForms.Drawing.SolidBorder(factory.GetColor(0x969696), 1);
            QuasaVex.AdvTree.Display.TreeExpandColorTable ExpandRectangle = ExpandTriangle;
            ExpandRectangle.CollapseFill = new QuasaVex.WinForms.Drawing.GradientFill(new QuasaVex.WinForms.Drawing.ColorStop[] { new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffffff), 0F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xffffff), 0.4F), new QuasaVex.WinForms.Drawing.ColorStop(factory.GetColor(0xb6b6b6), 1F) }, 45);
            ExpandTriangle.CollapseMouseOverForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.CollapseMouseOverBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.CollapseMouseOverFill = ExpandTriangle.CollapseFill;
            ExpandTriangle.ExpandForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.ExpandBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.ExpandFill = ExpandTriangle.CollapseFill;
            ExpandTriangle.ExpandMouseOverForeground = ExpandTriangle.CollapseForeground;
            ExpandTriangle.ExpandMouseOverBorder = ExpandTriangle.CollapseBorder;
            ExpandTriangle.ExpandMouseOverFill = ExpandTriangle.CollapseFill;
            table.ExpandRectangle = (ExpandTriangle);
            table.ExpandEllipse = (ExpandTriangle);
            // 0xededed in place of the 0xe1e1e1 grid line color used by the other three methods.
            table.GridLines = (factory.GetColor(0xededed));
        }
    }
}
