/*
 * Holds the background gradient and text color used to draw a super tooltip.
 */
using System.Drawing;

namespace QuasaVex.Rendering
{
    public class Office2007SuperTooltipColorTable
    {
        public LinearGradientColorTable BackgroundColors;
        public Color TextColor;

        public Office2007SuperTooltipColorTable()
        {
            // Starts null, so callers must check before reading gradient colors.
            this.BackgroundColors = null;
            this.TextColor = Color.Empty;
        }
    }
}
