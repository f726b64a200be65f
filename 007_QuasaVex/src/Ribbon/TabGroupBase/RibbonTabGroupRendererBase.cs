/*
 * Abstract base whose one method, PaintGroup, ribbon tab group renderers override to paint.
 */
namespace Ribbon.TabGroupBase
{
    using QuasaVex;

    internal abstract class RibbonTabGroupRendererBase
    {
        public abstract void PaintGroup(RibbonTabGroupRendererEventArgs e);
    }
}
