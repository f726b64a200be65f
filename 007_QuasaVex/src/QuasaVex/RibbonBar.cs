using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// A group of items on a ribbon page, with a title and a dialog launcher button in its
	/// bottom-right corner.
	/// </summary>
	public class RibbonBar : ItemControl
	{
		private const int DialogLauncherSize = 15;
		private bool m_DialogLauncherVisible;
		private string m_DialogLauncherAccessibleName = "";
		private bool m_MouseOverLauncher;

		public event EventHandler LaunchDialog;
		public event EventHandler DialogLauncherMouseEnter;
		public event EventHandler DialogLauncherMouseLeave;

		public bool DialogLauncherVisible
		{
			get { return m_DialogLauncherVisible; }
			set { m_DialogLauncherVisible = value; }
		}

		public string DialogLauncherAccessibleName
		{
			get { return m_DialogLauncherAccessibleName; }
			set { m_DialogLauncherAccessibleName = value == null ? "" : value; }
		}

		/// <summary>
		/// The dialog launcher's bounds in client coordinates; empty when it is hidden.
		/// </summary>
		public Rectangle GetDialogLauncherBounds()
		{
			if (!m_DialogLauncherVisible)
				return Rectangle.Empty;
			Rectangle r = ClientRectangle;
			return new Rectangle(r.Right - DialogLauncherSize - 1, r.Bottom - DialogLauncherSize - 1, DialogLauncherSize, DialogLauncherSize);
		}

		public void DoLaunchDialog()
		{
			if (LaunchDialog != null)
				LaunchDialog(this, EventArgs.Empty);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			bool over = GetDialogLauncherBounds().Contains(e.X, e.Y);
			if (over != m_MouseOverLauncher)
			{
				m_MouseOverLauncher = over;
				EventHandler handler = over ? DialogLauncherMouseEnter : DialogLauncherMouseLeave;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && GetDialogLauncherBounds().Contains(e.X, e.Y))
				DoLaunchDialog();
			base.OnMouseUp(e);
		}
	}
}
