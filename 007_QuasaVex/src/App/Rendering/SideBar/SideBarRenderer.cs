/*
 * Base side bar renderer whose two virtual render hooks do nothing until overridden.
 */
using QuasaVex;

namespace App.Rendering.SideBar;

internal class SideBarRenderer
{
    public virtual void RenderSideBar(SideBarRendererEventArgs e)
    {
    }

    public virtual void RenderSideBarPanelItem(SideBarPanelItemRendererEventArgs e)
    {
    }
}
