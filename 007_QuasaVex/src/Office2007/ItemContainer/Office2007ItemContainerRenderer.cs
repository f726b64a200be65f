/*
 * Paints item containers in the Office 2007 style. PaintBackground either paints the container's
 * element-style background or, for a container that begins a group, draws a bordered two-tone
 * panel with divider lines between its child items. PaintSeparator draws a one-pixel line and a
 * shade line beside an item. Both methods read their colors from the ColorTable property, which
 * must be set before either of them paints, because neither checks it for null. PaintBackground
 * restores the clip or smoothing mode it changes, so the caller gets its Graphics back in the same
 * state.
 */
namespace Office2007.ItemContainer
{
    using QuasaVex;
    using QuasaVex.Rendering;
    using Drawing;
    using Items.ContainerBase;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;

    internal class Office2007ItemContainerRenderer : ItemContainerRendererBase, IColorTableProvider
    {
        private Office2007ColorTable colorTable;

        public Office2007ColorTable ColorTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.colorTable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.colorTable = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PaintBackground(ItemContainerRendererEventArgs e)
        {
            // GradientBrushFactory.CanPaint decides from the container's Style whether anything is
            // drawn; when it returns false, the method exits before it reads the color table.
            if (!GradientBrushFactory.CanPaint(e.ItemContainer.Style))
            {
                return;
            }
            ItemContainer sp = e.ItemContainer;
            Office2007ItemGroupColorTable itemGroup = this.colorTable.ItemGroup;
            // An empty container, or a color table without item-group colors, gets no background
            // at all.
            if ((sp.SubItems.Count != 0) && (itemGroup != null))
            {
                System.Drawing.Rectangle bounds = sp.DisplayRectangle;
                // The grouped panel is drawn only when the container begins a group and is either
                // not on a menu or nested inside another ItemContainer; every other container goes
                // to the element-style branch.
                if (!(sp.BeginGroup && (!sp.IsOnMenu || (sp.Parent is ItemContainer))))
                {
                    // Containers that use the second status bar background class inside a status
                    // bar Bar are stretched to fill the bar vertically, from y = 1 to the bar's
                    // height.
                    if ((sp.BackgroundStyle.Class == ElementStyleClassKeys.Office2007StatusBarBackground2Key) && (e.ItemPaintArgs != null))
                    {
                        Bar containerControl = e.ItemPaintArgs.ContainerControl as Bar;
                        if ((containerControl != null) && (containerControl.BarType == eBarType.StatusBar))
                        {
                            bounds.Y = 1;
                            bounds.Height = e.ItemPaintArgs.ContainerControl.Height - 1;
                            // The last container in its parent also stretches to the bar's edge:
                            // to x = 0 in right-to-left layout, otherwise to the right edge. For
                            // example, a container at X = 300 with Width = 100 in a 500-wide bar
                            // gets Width 100 + (500 - 400) = 200.
                            if (sp.Parent.SubItems.IndexOf(sp) == (sp.Parent.SubItems.Count - 1))
                            {
                                if (e.ItemPaintArgs.RightToLeft)
                                {
                                    bounds.Width += bounds.X;
                                    bounds.X = 0;
                                }
                                else
                                {
                                    bounds.Width += e.ItemPaintArgs.ContainerControl.Width - bounds.Right;
                                }
                            }
                        }
                    }
                    // The caller's clip is saved and put back, so clipping to bounds limits only
                    // this paint and not whatever the caller draws next.
                    Region region = e.Graphics.Clip;
                    e.Graphics.SetClip(bounds);
                    ElementStyleDisplay.Paint(new ElementStyleDisplayInfo(sp.BackgroundStyle, e.Graphics, bounds));
                    e.Graphics.Clip = region;
                }
                else
                {
                    // The background style's margins shrink the panel: the horizontal and vertical
                    // totals come off the size, while the left and top margins move the origin.
                    bounds.Width -= sp.BackgroundStyle.MarginHorizontal;
                    bounds.Height -= sp.BackgroundStyle.MarginVertical;
                    bounds.X += sp.BackgroundStyle.MarginLeft;
                    bounds.Y += sp.BackgroundStyle.MarginTop;
                    Graphics g = e.Graphics;
                    int cornerSize = 2;
                    // The outer border is drawn on the margin rectangle. The inner border, when
                    // present, is drawn one pixel inside it, and that inset carries over to the
                    // fills below.
                    if ((itemGroup.OuterBorder != null) && !itemGroup.OuterBorder.IsEmpty)
                    {
                        BackgroundFiller.DrawBorder(g, bounds, itemGroup.OuterBorder, 1, cornerSize);
                    }
                    if ((itemGroup.InnerBorder != null) && !itemGroup.InnerBorder.IsEmpty)
                    {
                        bounds.Inflate(-1, -1);
                        BackgroundFiller.DrawBorder(g, bounds, itemGroup.InnerBorder, 1, cornerSize);
                    }
                    // The fill rectangle sits one pixel inside the last border. The top color
                    // fills all of it, and then the bottom color paints over everything below the
                    // top 40 percent: for a rect 30 high, (int)(30 * 0.4) = 12, so the bottom fill
                    // starts 12 pixels down and is 18 high.
                    float topBackgroundPercentage = 0.4f;
                    System.Drawing.Rectangle rect = bounds;
                    rect.Inflate(-1, -1);
                    SmoothingMode smoothingMode = g.SmoothingMode;
                    // Smoothing is switched to Default only for the two fills and is restored
                    // right after them.
                    g.SmoothingMode = SmoothingMode.Default;
                    if ((itemGroup.TopBackground != null) && !itemGroup.TopBackground.IsEmpty)
                    {
                        BackgroundFiller.FillRectangle(g, rect, itemGroup.TopBackground);
                    }
                    int bottomBackgroundHeight = (int) (rect.Height * topBackgroundPercentage);
                    rect.Height -= bottomBackgroundHeight;
                    rect.Y += bottomBackgroundHeight;
                    if ((itemGroup.BottomBackground != null) && !itemGroup.BottomBackground.IsEmpty)
                    {
                        BackgroundFiller.FillRectangle(g, rect, itemGroup.BottomBackground);
                    }
                    g.SmoothingMode = smoothingMode;
                    // In a vertical layout the dividers run horizontally under each item;
                    // otherwise they run vertically at each item's right edge. Each divider is a
                    // dark line with a light line one pixel further on.
                    bool isVertical = sp.LayoutOrientation == eOrientation.Vertical;
                    using (Pen pen = new Pen(itemGroup.ItemGroupDividerLight, 1f))
                    using (Pen pen2 = new Pen(itemGroup.ItemGroupDividerDark))
                    {
                        int num3 = sp.SubItems.Count - 1;
                        for (int i = 0; i <= num3; i++)
                        {
                            BaseItem item = sp.SubItems[i];
                            // No divider follows the last item, a hidden item, or an item whose
                            // right edge already meets the container's right edge.
                            if ((item.Visible && (item.DisplayRectangle.Right != sp.DisplayRectangle.Right)) && (i != num3))
                            {
                                if (isVertical)
                                {
                                    g.DrawLine(pen2, sp.DisplayRectangle.X + 1, item.DisplayRectangle.Bottom - 1, sp.DisplayRectangle.Right - 1, item.DisplayRectangle.Bottom - 1);
                                    g.DrawLine(pen, sp.DisplayRectangle.X + 1, item.DisplayRectangle.Bottom, sp.DisplayRectangle.Right, item.DisplayRectangle.Bottom);
                                }
                                else
                                {
                                    g.DrawLine(pen2, item.DisplayRectangle.Right - 1, item.DisplayRectangle.Y + 1, item.DisplayRectangle.Right - 1, item.DisplayRectangle.Bottom - 2);
                                    g.DrawLine(pen, item.DisplayRectangle.Right, item.DisplayRectangle.Y + 1, item.DisplayRectangle.Right, item.DisplayRectangle.Bottom - 2);
                                }
                            }
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PaintSeparator(ItemContainerSeparatorRendererEventArgs e)
        {
            // Separators are drawn only when the item being separated is itself an ItemContainer;
            // any other item leaves the method without painting.
            if ((e.Item is ItemContainer))
            {
                Graphics graphics = e.Graphics;
                BaseItem item = e.Item;
                Size imageSize = Size.Empty;
                // An ImageItem's image width moves the start of a menu separator to the right,
                // past the image column; other items keep a zero offset.
                if ((item is ImageItem))
                {
                    imageSize = ((ImageItem) item).ImageSize;
                }
                ItemContainer itemContainer = e.ItemContainer;
                Color itemSeparator = this.colorTable.LegacyColors.ItemSeparator;
                Color itemSeparatorShade = this.colorTable.LegacyColors.ItemSeparatorShade;
                Point start = Point.Empty;
                Point end = Point.Empty;
                Point startShade = Point.Empty;
                Point endShade = Point.Empty;
                if (itemContainer.LayoutOrientation == eOrientation.Horizontal)
                {
                    start = new Point(item.DisplayRectangle.X - 2, item.DisplayRectangle.Y + 3);
                    end = new Point(start.X, item.DisplayRectangle.Bottom - 4);
                    startShade = new Point(start.X + 1, start.Y);
                    endShade = new Point(end.X + 1, end.Y);
                }
                else if (item.IsOnMenu)
                {
                    // On a menu in a vertical layout, the line runs horizontally 2 pixels above
                    // the item, from the end of the image column to Right - 1, with the shade one
                    // pixel below.
                    start = new Point(item.DisplayRectangle.X + imageSize.Width, item.DisplayRectangle.Y - 2);
                    end = new Point(item.DisplayRectangle.Right - 1, start.Y);
                    startShade = new Point(start.X, start.Y + 1);
                    endShade = new Point(end.X, end.Y + 1);
                }
                else
                {
                    // In a vertical layout off a menu, the line runs horizontally 2 pixels above
                    // the item, inset 3 pixels on the left and 4 on the right.
                    start = new Point(item.DisplayRectangle.X + 3, item.DisplayRectangle.Y - 2);
                    end = new Point(item.DisplayRectangle.Right - 4, start.Y);
                    startShade = new Point(start.X, start.Y + 1);
                    endShade = new Point(end.X, end.Y + 1);
                }
                // The main separator color is drawn first and the shade color second, each one
                // pixel wide.
                BackgroundFiller.DrawLine(graphics, start, end, itemSeparator, 1);
                BackgroundFiller.DrawLine(graphics, startShade, endShade, itemSeparatorShade, 1);
            }
        }
    }
}
