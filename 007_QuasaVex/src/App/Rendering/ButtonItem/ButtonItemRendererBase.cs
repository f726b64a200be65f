/*
 * Declares the abstract contract that a concrete button renderer implements to paint each part of
 * a button and to compute the rectangles and text format used to lay it out. It also supplies
 * static helpers shared by every implementation. The helpers check whether an item can be drawn as
 * enabled and build small three-point triangles for popup arrows. PaintPopupArrow positions such a
 * triangle inside the button's sub-item expand area and fills it in the enabled or disabled text
 * color. No state is held; every helper works only from its arguments.
 */
namespace App.Rendering.ButtonItem;

using QuasaVex;
using Imaging;
using System.Drawing;

internal abstract class ButtonItemRendererBase
{
    public abstract void PaintButtonFrame(ButtonItem button, ItemPaintArgs pa);

    public abstract void PaintButtonBackground(ButtonItem button, ItemPaintArgs pa,
        ButtonImage image);

    public abstract void PaintButtonImage(ButtonItem button, ItemPaintArgs pa,
        ButtonImage image, Rectangle bounds);

    public abstract void PaintButtonIcon(ButtonItem button, ItemPaintArgs pa,
        ButtonImage image, Rectangle bounds);

    public abstract void PaintButtonHighlight(ButtonItem button, ItemPaintArgs pa,
        ButtonImage image, Rectangle bounds);

    public abstract void PaintButtonTint(ButtonItem button, ItemPaintArgs pa, Color color,
        ButtonImage image);

    public abstract void PaintButtonFocusRect(ButtonItem button, ItemPaintArgs pa,
        Rectangle bounds);

    public abstract void PaintButtonSeparator(ButtonItem button, ItemPaintArgs pa);

    public abstract Rectangle GetImageBounds(ButtonItem button, ItemPaintArgs pa,
        ButtonImage image);

    public abstract Rectangle GetContentBounds(ButtonItem button, ItemPaintArgs pa);

    public abstract Rectangle GetIconBounds(ButtonItem button, ItemPaintArgs pa,
        ButtonImage image);

    public abstract Rectangle GetTextBounds(ButtonItem button, ItemPaintArgs pa,
        ButtonImage image);

    public abstract eTextFormat GetStringFormat(ButtonItem button, ItemPaintArgs pa,
        ButtonImage image);

    /// <summary>
    /// Returns the text unchanged, null included.
    /// </summary>
    public static string IdentityText(string text)
    {
        return text;
    }

    /// <summary>
    /// True only when both the item and its hosting container are enabled, so a disabled container
    /// greys the arrows of enabled items too. A null ContainerControl throws.
    /// </summary>
    public static bool IsItemEnabled(BaseItem baseItem, ItemPaintArgs pa)
    {
        return baseItem.Enabled && pa.ContainerControl.Enabled;
    }

    /// <summary>
    /// Builds a triangle that points toward the popup side. Bottom and Default point down, Top
    /// points up, Left points left and Right points right. Any other enum value leaves all three
    /// points at (0,0). For example, a rectangle at (0,0) of size 20x15 with Bottom gives x0 =
    /// (20-4)/2 = 8 and y0 = (15-3)/2+1 = 7, so the points are (8,7), (13,7) and (10,10).
    /// </summary>
    public static Point[] GetArrowPoints(Rectangle rectangle,
        ePopupSide popupSide)
    {
        var points = new Point[3];
        // This 4x3 size is used only to centre the triangle. The drawn base is 5 or 6 pixels wide,
        // so the centring is approximate.
        var size = new Size(4, 3);
        switch (popupSide)
        {
            case ePopupSide.Default:
            case ePopupSide.Bottom:
                points[0].X = rectangle.Left + (rectangle.Width - size.Width) / 2;
                points[0].Y = rectangle.Top + (rectangle.Height - size.Height) / 2 + 1;
                points[1].X = points[0].X + 5;
                points[1].Y = points[0].Y;
                points[2].X = points[0].X + 2;
                points[2].Y = points[0].Y + 3;
                break;
            case ePopupSide.Top:
                points[0].X = rectangle.Left + (rectangle.Width - size.Width) / 2 - 1;
                points[0].Y = rectangle.Top + (rectangle.Height - size.Height) / 2 + size.Height;
                points[1].X = points[0].X + 6;
                points[1].Y = points[0].Y;
                points[2].X = points[0].X + 3;
                points[2].Y = points[0].Y - 4;
                break;
            case ePopupSide.Left:
                // The Left and Right cases are not centred horizontally. They are anchored a few
                // pixels from the rectangle's left edge, and only the vertical position is
                // centred.
                points[0].X = rectangle.Left + 3;
                points[0].Y = rectangle.Top + (rectangle.Height - size.Height) / 2 - 1;
                points[1].X = points[0].X;
                points[1].Y = points[0].Y + 6;
                points[2].X = points[0].X - 3;
                points[2].Y = points[0].Y + 3;
                break;
            case ePopupSide.Right:
                points[0].X = rectangle.Left + 1;
                points[0].Y = rectangle.Top + (rectangle.Height - size.Height) / 2 - 1;
                points[1].X = points[0].X;
                points[1].Y = points[0].Y + 6;
                points[2].X = points[0].X + 3;
                points[2].Y = points[0].Y + 3;
                break;
        }

        return points;
    }

    /// <summary>
    /// Computes its own points rather than calling GetArrowPoints, so the offsets differ slightly;
    /// Bottom, for example, sits one pixel further right. The expand rectangle is added to
    /// DisplayRectangle's origin, which treats it as relative to the item.
    /// </summary>
    public static void PaintPopupArrow(ButtonItem button, ItemPaintArgs pa)
    {
        var graphics = pa.Graphics;
        var displayRectangle = button.DisplayRectangle;
        var array = new Point[3];
        var subItemsExpandRect = button.GetSubItemsExpandRect();
        // With Default, the arrow direction follows orientation. A horizontal button gets a down
        // arrow and a vertical button gets a right arrow, matching the Right case.
        if (button.PopupSide == ePopupSide.Default)
        {
            if (button.Orientation == eOrientation.Horizontal)
            {
                // Example: display at (100,10) with expand rect (30,0,10,20) gives x0 =
                // 100+30+(10-5)/2 = 132 and y0 = 10+(20-3)/2+1 = 19. The points are then (132,19),
                // (137,19) and (134,22).
                array[0].X = displayRectangle.Left + subItemsExpandRect.Left + (subItemsExpandRect.Width - 5) / 2;
                array[0].Y = displayRectangle.Top + subItemsExpandRect.Top + (subItemsExpandRect.Height - 3) / 2 + 1;
                array[1].X = array[0].X + 5;
                array[1].Y = array[0].Y;
                array[2].X = array[0].X + 2;
                array[2].Y = array[0].Y + 3;
            }
            else
            {
                array[0].X = displayRectangle.Left + subItemsExpandRect.Left + subItemsExpandRect.Width / 2;
                array[0].Y = displayRectangle.Top + subItemsExpandRect.Top + subItemsExpandRect.Height / 2 - 3;
                array[1].X = array[0].X;
                array[1].Y = array[0].Y + 6;
                array[2].X = array[0].X + 3;
                array[2].Y = array[0].Y + 3;
            }
        }
        else
        {
            // A PopupSide value other than the four handled here leaves the array at (0,0), and a
            // degenerate polygon is filled.
            switch (button.PopupSide)
            {
                case ePopupSide.Right:
                    array[0].X = displayRectangle.Left + subItemsExpandRect.Left + subItemsExpandRect.Width / 2;
                    array[0].Y = displayRectangle.Top + subItemsExpandRect.Top + subItemsExpandRect.Height / 2 - 3;
                    array[1].X = array[0].X;
                    array[1].Y = array[0].Y + 6;
                    array[2].X = array[0].X + 3;
                    array[2].Y = array[0].Y + 3;
                    break;
                case ePopupSide.Left:
                    array[0].X = displayRectangle.Left + subItemsExpandRect.Left + subItemsExpandRect.Width / 2 + 3;
                    array[0].Y = displayRectangle.Top + subItemsExpandRect.Top + subItemsExpandRect.Height / 2 - 3;
                    array[1].X = array[0].X;
                    array[1].Y = array[0].Y + 6;
                    array[2].X = array[0].X - 3;
                    array[2].Y = array[0].Y + 3;
                    break;
                case ePopupSide.Top:
                    array[0].X = displayRectangle.Left + subItemsExpandRect.Left +
                                 (subItemsExpandRect.Width - 5) / 2;
                    array[0].Y = displayRectangle.Top + subItemsExpandRect.Top +
                                 (subItemsExpandRect.Height - 3) / 2 + 4;
                    array[1].X = array[0].X + 6;
                    array[1].Y = array[0].Y;
                    array[2].X = array[0].X + 3;
                    array[2].Y = array[0].Y - 4;
                    break;
                case ePopupSide.Bottom:
                    array[0].X = displayRectangle.Left + subItemsExpandRect.Left +
                                 (subItemsExpandRect.Width - 5) / 2 + 1;
                    array[0].Y = displayRectangle.Top + subItemsExpandRect.Top +
                                 (subItemsExpandRect.Height - 3) / 2 + 1;
                    array[1].X = array[0].X + 5;
                    array[1].Y = array[0].Y;
                    array[2].X = array[0].X + 2;
                    array[2].Y = array[0].Y + 3;
                    break;
            }
        }

        // Uses the same enabled rule as IsItemEnabled, so the arrow greys when either the item or
        // its container is disabled.
        var arrowColor = IsItemEnabled(button, pa) ? pa.Colors.ItemText : pa.Colors.ItemDisabledText;
        // The brush is disposed right after the single fill.
        using (var solidBrush = new SolidBrush(arrowColor))
        {
            graphics.FillPolygon(solidBrush, array);
        }
    }
}
