using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// What a bar tells the button painters about itself: menu bar, status bar, docking side.
	/// </summary>
	public partial class Bar : Control
	{
		private bool m_MenuBar;
		private eBarType m_BarType = eBarType.Toolbar;
		private eDockSide m_DockSide = eDockSide.None;

		public bool MenuBar
		{
			get { return m_MenuBar; }
			set { m_MenuBar = value; }
		}

		public eBarType BarType
		{
			get { return m_BarType; }
			set { m_BarType = value; }
		}

		public eDockSide DockSide
		{
			get { return m_DockSide; }
			set { m_DockSide = value; }
		}

	}
}
