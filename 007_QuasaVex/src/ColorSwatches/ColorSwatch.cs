using System.Drawing;
using System.Windows.Forms;

namespace ColorSwatches
{
	/// <summary>
	/// Two-part swatch: the current (new) colour in the top half, the base (old) colour in the
	/// bottom half.
	/// </summary>
	internal class ColorSwatch : Control
	{
		private Color m_BaseColor = Color.Empty;
		private Color m_CurrentColor = Color.Empty;

		public ColorSwatch()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public void SetBaseColor(Color color)
		{
			m_BaseColor = color;
			Invalidate();
		}

		public void SetCurrentColor(Color color)
		{
			m_CurrentColor = color;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int half = Height / 2;
			// An empty colour (nothing picked yet) shows as the base colour.
			using (SolidBrush brush = new SolidBrush(m_CurrentColor.IsEmpty ? m_BaseColor : m_CurrentColor))
				e.Graphics.FillRectangle(brush, 0, 0, Width, half);
			using (SolidBrush brush = new SolidBrush(m_BaseColor))
				e.Graphics.FillRectangle(brush, 0, half, Width, Height - half);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
			base.OnPaint(e);
		}
	}
}
