using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The icon and the system buttons (help, minimize, maximize or restore, close) of a form
	/// caption drawn by the library.
	/// </summary>
	public class SystemCaptionItem : BaseItem
	{
		public Icon Icon;
		public bool HelpVisible;
		public bool MinimizeVisible = true;
		public bool RestoreMaximizeVisible = true;
		public bool CloseVisible = true;
		public bool RestoreEnabled = true;
		public bool CloseEnabled = true;
		private CaptionButtonStatus m_MouseDownButton = CaptionButtonStatus.None;
		private CaptionButtonStatus m_MouseOverButton = CaptionButtonStatus.None;

		public CaptionButtonStatus GetMouseDownButton()
		{
			return m_MouseDownButton;
		}

		public CaptionButtonStatus GetMouseOverButton()
		{
			return m_MouseOverButton;
		}

		internal void SetMouseDownButton(CaptionButtonStatus button)
		{
			m_MouseDownButton = button;
		}

		internal void SetMouseOverButton(CaptionButtonStatus button)
		{
			m_MouseOverButton = button;
		}

		/// <summary>
		/// The size of one system button: the caption button size of the system.
		/// </summary>
		public Size GetSystemButtonSize()
		{
			return SystemInformation.CaptionButtonSize;
		}

		public override void Paint(ItemPaintArgs p)
		{
		}
	}
}
