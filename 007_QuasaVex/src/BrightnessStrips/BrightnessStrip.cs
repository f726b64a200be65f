using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrightnessStrips
{
	/// <summary>
	/// Vertical strip from the base colour at the top to black at the bottom. Clicking or dragging
	/// picks the brightness; the selected colour is the base colour at that brightness.
	/// </summary>
	internal class BrightnessStrip : Control
	{
		private Color m_BaseColor = Color.White;
		private float m_Brightness = 1f;

		/// <summary>
		/// Occurs when the user picks a brightness.
		/// </summary>
		public event EventHandler SelectedColorChanged;

		public BrightnessStrip()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// Sets the colour at the top of the strip; the picked brightness stays.
		/// </summary>
		public void SetBaseColor(Color color)
		{
			m_BaseColor = color;
			Invalidate();
		}

		/// <summary>
		/// The base colour at the picked brightness.
		/// </summary>
		public Color GetSelectedColor()
		{
			return Color.FromArgb((int)Math.Round(m_BaseColor.R * m_Brightness), (int)Math.Round(m_BaseColor.G * m_Brightness), (int)Math.Round(m_BaseColor.B * m_Brightness));
		}

		private void SelectAt(int y)
		{
			m_Brightness = 1f - Math.Max(0f, Math.Min(1f, (float)y / Math.Max(1, Height - 1)));
			Invalidate();
			if (SelectedColorChanged != null) SelectedColorChanged(this, EventArgs.Empty);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left) SelectAt(e.Y);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left) SelectAt(e.Y);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = new Rectangle(4, 0, Math.Max(1, Width - 8), Math.Max(1, Height));
			using (LinearGradientBrush brush = new LinearGradientBrush(r, m_BaseColor, Color.Black, 90f))
				e.Graphics.FillRectangle(brush, r);
			int y = (int)((1f - m_Brightness) * (Height - 1));
			e.Graphics.DrawLine(Pens.Black, 0, y, Width, y);
			base.OnPaint(e);
		}
	}
}
