using ColorTableBuilders;
using Office2007.ItemContainer;
using Office2007Rendering;
using ProgressBarRendering;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Renderer of the Office 2007 look. It starts with a colour table filled by
	/// Office2007ColorSetup.ApplyOffice2007Colors; setting ColorTable replaces it.
	/// </summary>
	public class Office2007Renderer : BaseRenderer
	{
		private Office2007ColorTable m_ColorTable;

		public Office2007Renderer()
		{
			m_ColorTable = new Office2007ColorTable();
			Office2007ColorSetup.ApplyOffice2007Colors(m_ColorTable, new ColorFactory());
		}

		public Office2007ColorTable ColorTable
		{
			get { return m_ColorTable; }
			set { m_ColorTable = value; }
		}
	
		public override void DrawButtonItem(ButtonItemRendererEventArgs e)
		{
			// Ribbon tabs take the tab painter, which colours their text from the tab tables.
			ShapePainter painter = e.ButtonItem is RibbonTabItem ? new RibbonPainting.Office2007.Office2007RibbonTabRenderer() : new ShapePainter();
			painter.ColorTable = m_ColorTable;
			painter.PaintButtonFrame(e.ButtonItem, e.PaintArgs);
		}
	
		public override void DrawItemContainer(ItemContainerRendererEventArgs e)
		{
			Office2007ItemContainerRenderer renderer = new Office2007ItemContainerRenderer();
			renderer.ColorTable = m_ColorTable;
			renderer.PaintBackground(e);
		}

		public override void DrawItemContainerSeparator(ItemContainerSeparatorRendererEventArgs e)
		{
			Office2007ItemContainerRenderer renderer = new Office2007ItemContainerRenderer();
			renderer.ColorTable = m_ColorTable;
			renderer.PaintSeparator(e);
		}
	
		public override void DrawProgressBarItem(ProgressBarItemRenderEventArgs e)
		{
			Office2007ProgressBarRenderer renderer = new Office2007ProgressBarRenderer();
			renderer.ColorTable = m_ColorTable;
			renderer.Paint(e);
		}
	}
}
