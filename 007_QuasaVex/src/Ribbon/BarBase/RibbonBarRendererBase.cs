/*
 * Abstract base whose one method, PaintBar, ribbon bar renderers override to paint.
 */
namespace Ribbon.BarBase
{
    using QuasaVex;

    internal abstract class RibbonBarRendererBase
    {
        public abstract void PaintBar(RibbonBarRendererEventArgs e);
    }
}
