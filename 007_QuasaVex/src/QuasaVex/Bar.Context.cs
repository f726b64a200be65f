using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// What a bar tells the button painters about itself: menu bar, status bar, docking side.
	/// </summary>
	public partial class Bar : Control
	{
		private eBarType m_BarType = eBarType.Toolbar;
		private eDockSide m_DockSide = eDockSide.None;

		public bool MenuBar
		{
			get { return isAutoHidden; }
			set { isAutoHidden = value; }
		}

		public eBarType BarType
		{
			get { return m_BarType; }
			set { m_BarType = value; }
		}

		/// <summary>
		/// The side the bar is docked on; None while it floats. Setting None floats a bar that has
		/// an owner, at the place it last floated (a loaded layout's place).
		/// </summary>
		public eDockSide DockSide
		{
			get { return barState == eBarState.Floating ? eDockSide.None : m_DockSide; }
			set
			{
				m_DockSide = value;
				if (value == eDockSide.None && owner != null && barState != eBarState.Floating)
					ApplyDockState(new DockSiteInfo(), dockedRect.Location);
			}
		}

	}
}
