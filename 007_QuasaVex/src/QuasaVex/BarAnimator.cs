using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The window that draws a popup's drop shadow behind it.
	/// </summary>
	internal class BarAnimator : Form
	{
		private bool m_AlphaShadow;

		public BarAnimator(bool alphaShadow)
		{
			m_AlphaShadow = alphaShadow;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.BackColor = Color.Black;
			this.Opacity = alphaShadow ? 0.3 : 1;
		}

		/// <summary>
		/// Repaints the shadow after the window moved.
		/// </summary>
		public void RefreshWindows()
		{
			Invalidate();
			Update();
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}
	}
}
