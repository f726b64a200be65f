using System.Collections;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// A ribbon: a strip of tabs with groups of items. Bars on a ribbon find their items through it.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class RibbonControl : Control
	{
		private RibbonStrip m_RibbonStrip = new RibbonStrip();

		public RibbonControl()
		{
			m_RibbonStrip.Dock = DockStyle.Top;
			Controls.Add(m_RibbonStrip);
		}

		public RibbonStrip RibbonStrip
		{
			get { return m_RibbonStrip; }
		}
	}
}
