using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace QuasaVex
{
    /// <summary>
    /// Defines eventargs for ToolbarRenderer.
    /// </summary>
    public class ToolbarRendererEventArgs
    {
        /// <summary>
        /// Gets parent bar.
        /// </summary>
        public Bar Bar;

        /// <summary>
        /// Gets graphics object to draw items on.
        /// </summary>
        public System.Drawing.Graphics Graphics;

        /// <summary>
        /// Gets the bounds of the bar.
        /// </summary>
        public Rectangle Bounds;

        internal ItemPaintArgs ItemPaint;

        /// <summary>
        /// ItemPaint is not set here and stays null until filled in by internal code.
        /// </summary>
        public ToolbarRendererEventArgs(Bar bar, Graphics g, Rectangle bounds)
        {
            Bar = bar;
            Graphics = g;
            Bounds = bounds;
        }
    }
}
