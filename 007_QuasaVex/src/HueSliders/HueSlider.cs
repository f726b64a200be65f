using System;
using System.Drawing;
using System.Windows.Forms;
using ColorWheels;

namespace HueSliders
{
	/// <summary>
	/// Hue and saturation field: left to right runs through the hues, top to bottom from full to no
	/// saturation, at full brightness. Clicking or dragging picks the colour under the mouse.
	/// </summary>
	internal class HueSlider : Control
	{
		private Color m_SelectedColor = Color.Empty;
		private Point m_SelectedPoint = new Point(-1, -1);

		/// <summary>
		/// Occurs when the user picks a colour.
		/// </summary>
		public event EventHandler SelectedColorChanged;

		public HueSlider()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		/// <summary>
		/// The colour last picked, Color.Empty before the first pick.
		/// </summary>
		public Color GetSelectedColor()
		{
			return m_SelectedColor;
		}

		private Color ColorAt(int x, int y)
		{
			return ColorWheel.FromHsb(360f * x / Math.Max(1, Width), 1f - (float)y / Math.Max(1, Height - 1), 1f);
		}

		private void SelectAt(int x, int y)
		{
			x = Math.Max(0, Math.Min(Width - 1, x));
			y = Math.Max(0, Math.Min(Height - 1, y));
			m_SelectedPoint = new Point(x, y);
			m_SelectedColor = ColorAt(x, y);
			Invalidate();
			if (SelectedColorChanged != null) SelectedColorChanged(this, EventArgs.Empty);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left) SelectAt(e.X, e.Y);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left) SelectAt(e.X, e.Y);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			for (int x = 0; x < Width; x++)
				using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(x, 0, 1, Math.Max(1, Height)), ColorAt(x, 0), Color.White, 90f))
					e.Graphics.FillRectangle(brush, x, 0, 1, Height);
			if (m_SelectedPoint.X >= 0)
				e.Graphics.DrawEllipse(Pens.Black, m_SelectedPoint.X - 3, m_SelectedPoint.Y - 3, 6, 6);
			base.OnPaint(e);
		}
	}
}
