using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The page of a TabControl shown while its tab is selected.
	/// </summary>
	[ToolboxItem(false)]
	public class TabControlPanel : Panel
	{
		private TabItem m_TabItem = null;
		private PanelStyle m_Style = new PanelStyle();
		private bool m_ThemeAware = false;

		/// <summary>Gets the background and border of the page.</summary>
		public PanelStyle Style
		{
			get { return m_Style; }
		}

		/// <summary>Gets or sets whether the page takes the look of the system theme when one is active.</summary>
		public bool ThemeAware
		{
			get { return m_ThemeAware; }
			set { m_ThemeAware = value; }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			m_Style.Paint(e.Graphics, ClientRectangle);
		}

		/// <summary>Gets or sets the tab the page belongs to.</summary>
		[Browsable(false)]
		public TabItem TabItem
		{
			get { return m_TabItem; }
			set { m_TabItem = value; }
		}
	}
}
