/*
 * Groups the colors for drawing tabs: one state table each for default, mouse-over and selected
 * tabs, plus gradients for the tab strip and panel and the panel's border color.
 */
using System.Drawing;

namespace QuasaVex.Rendering
{
    public class Office2007TabColorTable
    {
        public Office2007TabItemStateColorTable Default;
        public Office2007TabItemStateColorTable MouseOver;
        public Office2007TabItemStateColorTable Selected;
        public LinearGradientColorTable TabBackground;
        public LinearGradientColorTable TabPanelBackground;
        public Color TabPanelBorder;

        public Office2007TabColorTable()
        {
            // Every sub-table is created here, so its fields can be assigned directly without a
            // null check.
            this.Default = new Office2007TabItemStateColorTable();
            this.MouseOver = new Office2007TabItemStateColorTable();
            this.Selected = new Office2007TabItemStateColorTable();
            this.TabBackground = new LinearGradientColorTable();
            this.TabPanelBackground = new LinearGradientColorTable();
            // Color.Empty marks the border as unset until a value is assigned.
            this.TabPanelBorder = Color.Empty;
        }
    }
}
