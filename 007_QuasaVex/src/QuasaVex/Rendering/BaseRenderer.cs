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

		/// <summary>
		/// Paints the background of a docked or floating toolbar: the bar colours of its scheme.
		/// </summary>
		public virtual void DrawToolbarBackground(ToolbarRendererEventArgs e)
		{
			ColorScheme colors = e.ItemPaint != null ? e.ItemPaint.Colors : new ColorScheme();
			bool menu = e.Bar.MenuBar;
			Drawing.BackgroundFiller.FillRectangle(e.Graphics, e.Bounds, menu ? colors.MenuBarBackground : colors.BarBackground,
				menu ? colors.MenuBarBackground2 : colors.BarBackground2, menu ? colors.MenuBarBackgroundGradientAngle : colors.BarBackgroundGradientAngle);
		}

		/// <summary>
		/// Paints the background of a popup bar.
		/// </summary>
		public virtual void DrawPopupToolbarBackground(ToolbarRendererEventArgs e)
		{
			ColorScheme colors = e.ItemPaint != null ? e.ItemPaint.Colors : new ColorScheme();
			Drawing.BackgroundFiller.FillRectangle(e.Graphics, e.Bounds, colors.BarPopupBackground);
		}
	}
}
