/*
 * Before laying out a horizontal ribbon strip, shrinks the ribbon tabs so that all visible items
 * fit within the width less padding. It first measures the total width of visible items and of the
 * tabs alone. Any excess is then taken only from the tabs: either all collapse to a 24-pixel
 * minimum, or each is scaled proportionally and switched to reduced size when the scale is 75% or
 * less.
 */
namespace RibbonTabLayout
{
    internal class RibbonTabContainer : QuasaVex.GenericItemContainer
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool OnBeforeLayout()
        {
            if (Orientation != QuasaVex.eOrientation.Horizontal)
            {
                // Non-horizontal strips return true with no tab resizing.
                return true;
            }
            System.Collections.ArrayList alTabsOverflow = new System.Collections.ArrayList();

            int widthTotal = 0;
            int num = 0;
            const int minCollapsedWidth = 24;
            int num2 = WidthInternal - (PaddingLeft + PaddingRight);
            foreach (QuasaVex.BaseItem baseItem in SubItems)
            {
                if (baseItem.Visible)
                {
                    baseItem.RecalcSize();
                    widthTotal += baseItem.WidthInternal + ItemSpacing;
                    // Tabs are set back to full size and collected; num sums tab widths with
                    // spacing, while widthTotal covers every visible item.
                    if (baseItem is QuasaVex.RibbonTabItem)
                    {
                        ((QuasaVex.RibbonTabItem)baseItem).SetReducedSize(false);
                        alTabsOverflow.Add(baseItem);
                        num += baseItem.WidthInternal + ItemSpacing;
                    }
                }
            }
            // num4 is the overflow in pixels that the tabs must give up.
            int num4 = widthTotal - num2;
            if (widthTotal > num2 && num > 0)
            {
                // If the overflow would leave no more than 24 pixels per tab plus count - 1, every
                // tab collapses to 24: three tabs totalling 300 collapse once the overflow reaches
                // 300 - 74 = 226.
                if (num4 >= num - (minCollapsedWidth * alTabsOverflow.Count + alTabsOverflow.Count - 1))
                {
                    foreach (QuasaVex.RibbonTabItem baseItem2 in alTabsOverflow)
                    {
                        baseItem2.WidthInternal = minCollapsedWidth;
                        baseItem2.SetReducedSize(true);
                    }
                    return false;
                }
                // Fraction of width the tabs keep: 400 pixels of tabs with 100 overflow gives
                // 0.75, which also switches them to reduced size.
                float num5 = 1f - (float)num4 / (float)num;
                bool flag = false;
                if (num5 <= 0.75)
                {
                    flag = true;
                }
                for (int i = 0; i < alTabsOverflow.Count; i++)
                {
                    QuasaVex.RibbonTabItem ribbonTabItem = (QuasaVex.RibbonTabItem)alTabsOverflow[i];
                    ribbonTabItem.SetReducedSize(flag);
                    // The last tab absorbs whatever overflow remains, including rounding and the
                    // 24-pixel floor; two 200-pixel tabs with overflow 100 become 150 and 150.
                    if (i == alTabsOverflow.Count - 1)
                    {
                        ribbonTabItem.WidthInternal -= num4;
                    }
                    else
                    {
                        int num3 = (int)((float)ribbonTabItem.WidthInternal * num5);
                        if (num3 < minCollapsedWidth)
                        {
                            num3 = minCollapsedWidth;
                        }
                        num4 -= ribbonTabItem.WidthInternal - num3;
                        ribbonTabItem.WidthInternal = num3;
                    }
                }
            }
            return false;
        }
    }
}
