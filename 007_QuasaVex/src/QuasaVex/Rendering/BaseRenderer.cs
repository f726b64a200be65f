using ButtonPainting;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Base of the renderers that GlobalManager.Renderer hands out. It paints items in the
	/// standard look; Office2007Renderer paints them with its colour table.
	/// </summary>
	public class BaseRenderer
	{
		public virtual void DrawButtonItem(ButtonItemRendererEventArgs e)
		{
			new ButtonItemPainter().PaintButtonFrame(e.ButtonItem, e.PaintArgs);
		}

		public virtual void DrawItemContainer(ItemContainerRendererEventArgs e)
		{
		}

		public virtual void DrawItemContainerSeparator(ItemContainerSeparatorRendererEventArgs e)
		{
		}

		public virtual void DrawProgressBarItem(ProgressBarItemRenderEventArgs e)
		{
		}
	}
}
