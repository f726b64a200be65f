/*
 * Lays out column headers in one row from left to right, starting at x, y with columnSpacing
 * between them. It stores each header's bounds, and the union of all of them on the collection.
 * The columns come from the context node's child columns when a node is given, otherwise from the
 * tree's columns. Widths come from each column's size settings, and heights from its style, the
 * default header style or its image. Afterwards every header is set to the tallest height, which
 * is returned, and the last visible header is flagged and may take back the trailing spacing.
 */
using System.Drawing;
using QuasaVex.AdvTree;
using TreeLayout;

namespace ColumnLayout
{
    internal class ColumnLayoutHelper
    {
        public static int LayoutColumns(NodeLayoutContext context, int x, int y, int availableWidth, int columnSpacing)
        {
            ColumnHeaderCollection columns = null;
            QuasaVex.AdvTree.Node node = context.ContextNode;
            if (node != null)
                columns = node.NodesColumns;
            else
                columns = context.TreeColumns;
            // Reset on each layout and set again only when some visible column is sized as a
            // percentage.
            columns.UsesRelativeWidth = false;
            int maxHeight = 0;
            bool heightsDiffer = false;
            Rectangle totalBounds = Rectangle.Empty;
            ColumnHeader lastColumn = null;
            // Stays true only if no visible column took the auto-size, absolute or -1 branch,
            // which lets the last column be widened to fill the row.
            bool onlyRelativeWidths = true;
            bool isFirst = true;
            foreach (ColumnHeader column in columns)
            {
                // Cleared on every column, visible or not, so after the loop only the final
                // visible column carries the flag.
                column.IsLastVisible = false;
                if (!column.Visible)
                    continue;
                column.IsFirstVisible = isFirst;
                isFirst = false;
                Rectangle bounds = Rectangle.Empty;
                bounds.X = x;
                bounds.Y = y;
                if (column.Width.AutoSize)
                {
                    bounds.Width = column.Width.AutoSizeWidth;
                    onlyRelativeWidths = false;
                }
                else if (column.Width.Absolute > 0)
                {
                    bounds.Width = column.Width.Absolute;
                    onlyRelativeWidths = false;
                }
                else if (column.Width.Absolute == -1)
                {
                    // An absolute width of -1 gives a zero-width column that still counts as fixed
                    // width.
                    bounds.Width = 0;
                    onlyRelativeWidths = false;
                }
                else if (column.Width.Relative > 0)
                {
                    // A relative width is a percentage of availableWidth minus the spacing; with
                    // 500 available, 25 percent and spacing 4, the width is 125 - 4 = 121.
                    bounds.Width = availableWidth * column.Width.Relative / 100 - columnSpacing;
                    columns.UsesRelativeWidth = true;
                }
                lastColumn = column;
                // A header with no style names takes the default header style height; a named
                // normal style is measured first, and its height is used unless it is zero.
                if (column.StyleNormal == "" && column.StyleMouseDown == "" && column.StyleMouseOver == "")
                {
                    bounds.Height = context.ColumnHeaderStyle.Height;
                }
                else
                {
                    Size styleSize = Size.Empty;
                    if (column.StyleNormal != "")
                    {
                        QuasaVex.ElementStyleLayout.SetStyleHeight(context.Styles[column.StyleNormal], context.StyleRenderer);
                        styleSize = context.Styles[column.StyleNormal].Size;
                    }
                    if (styleSize.Height == 0)
                    {
                        bounds.Height = context.ColumnHeaderStyle.Height;
                    }
                    else
                    {
                        bounds.Height = styleSize.Height;
                    }
                }
                // An image needs two pixels above and below, so a 20-pixel image makes the header
                // at least 24 high.
                if (column.Image != null && column.Image.Height + 4 > bounds.Height)
                    bounds.Height = column.Image.Height + 4;
                column.SetBounds(bounds);
                column.SetSizeChanged(false);
                // x moves past the column and the gap, so the next column starts after the
                // spacing.
                x += bounds.Width + columnSpacing;
                // heightsDiffer turns true as soon as one visible header's height differs from an
                // earlier one.
                if (bounds.Height > maxHeight)
                {
                    if (maxHeight > 0)
                    {
                        heightsDiffer = true;
                    }
                    maxHeight = bounds.Height;
                }
                else
                {
                    if (bounds.Height < maxHeight)
                    {
                        heightsDiffer = true;
                    }
                }
                if (totalBounds.IsEmpty)
                    totalBounds = column.Bounds;
                else
                    totalBounds = Rectangle.Union(totalBounds, column.Bounds);
            }
            if (heightsDiffer)
            {
                // Every column in the collection, hidden ones included, is given the tallest
                // height.
                foreach (ColumnHeader column in columns)
                    column.SetBounds(new Rectangle(column.Bounds.X, column.Bounds.Y, column.Bounds.Width, maxHeight));
            }
            // When all widths were relative, the last column gets back the spacing taken from it
            // so the row ends at the full width; two 50 percent columns in 400 with spacing 4 are
            // 196 wide each, start at x and x + 200, and the last grows to 200.
            if (lastColumn != null && onlyRelativeWidths)
            {
                lastColumn.SetBounds(new Rectangle(
                    lastColumn.Bounds.X,
                    lastColumn.Bounds.Y,
                    lastColumn.Bounds.Width + columnSpacing,
                    lastColumn.Bounds.Height));
                totalBounds = Rectangle.Union(totalBounds, lastColumn.Bounds);
            }
            if (lastColumn != null)
                lastColumn.IsLastVisible = true;
            columns.SetBounds(totalBounds);
            // Zero when no column is visible.
            return maxHeight;
        }
    }
}
