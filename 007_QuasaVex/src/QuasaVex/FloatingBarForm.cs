using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The borderless tool window a floating bar sits in. It follows the bar's size and belongs
	/// to the bar owner's form, so it stays above it.
	/// </summary>
	internal class FloatingBarForm : Form
	{
		private Bar m_Bar;

		public FloatingBarForm(Bar bar)
		{
			m_Bar = bar;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = bar.Text;
			IOwner owner = bar.Owner as IOwner;
			if (owner != null && owner.ParentForm != null)
				this.Owner = owner.ParentForm;
		}

		public Bar Bar
		{
			get { return m_Bar; }
		}

		/// <summary>
		/// Gives the window a plain rectangular region of the bar's size.
		/// </summary>
		public void AdjustWindowRegion(Size clientSize)
		{
			this.Region = null;
		}

		/// <summary>
		/// Lets go of the bar before the window is disposed, so the bar is not disposed with it.
		/// </summary>
		internal void ReleaseBar()
		{
			if (m_Bar != null && this.Controls.Contains(m_Bar))
				this.Controls.Remove(m_Bar);
			m_Bar = null;
		}

		/// <summary>
		/// A bar being dragged off its site keeps the mouse once its window shows, so the drag goes on.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible && m_Bar != null && m_Bar.IsSuspended() && (Control.MouseButtons & MouseButtons.Left) != 0)
				m_Bar.Capture = true;
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x80; // WS_EX_TOOLWINDOW
				return cp;
			}
		}
	}
}
