/*
 * Base renderer for MDI system items; its virtual Paint draws nothing.
 */
using QuasaVex;

namespace App.Rendering.Base;

internal class BaseSystemItemRenderer
{
    public virtual void Paint(MdiSystemItemRendererEventArgs mdiItemArgs)
    {
    }
}
