using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorWheels
{
	/// <summary>
	/// Colour wheel: the angle around the centre gives the hue, the distance from the centre the
	/// saturation, at full brightness. Clicking or dragging picks the colour under the mouse.
	/// </summary>
	internal class ColorWheel : Control
	{
		private Color m_SelectedColor = Color.Empty;
		private Point m_SelectedPoint = new Point(-1, -1);
		private Bitmap m_Wheel;

		/// <summary>
		/// Occurs when the user picks a colour.
		/// </summary>
		public event EventHandler SelectedColorChanged;

		public ColorWheel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// The colour last picked, Color.Empty before the first pick.
		/// </summary>
		public Color GetSelectedColor()
		{
			return m_SelectedColor;
		}

		/// <summary>
		/// Colour of the given hue (degrees), saturation and brightness (0..1).
		/// </summary>
		internal static Color FromHsb(float hue, float saturation, float brightness)
		{
			float h = ((hue % 360f + 360f) % 360f) / 60f;
			int i = (int)h;
			float f = h - i;
			float p = brightness * (1 - saturation), q = brightness * (1 - saturation * f), t = brightness * (1 - saturation * (1 - f));
			float r, g, b;
			switch (i)
			{
				case 0: r = brightness; g = t; b = p; break;
				case 1: r = q; g = brightness; b = p; break;
				case 2: r = p; g = brightness; b = t; break;
				case 3: r = p; g = q; b = brightness; break;
				case 4: r = t; g = p; b = brightness; break;
				default: r = brightness; g = p; b = q; break;
			}
			return Color.FromArgb((int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255));
		}

		private Rectangle WheelBounds
		{
			get
			{
				int d = Math.Max(1, Math.Min(Width, Height) - 8);
				return new Rectangle((Width - d) / 2, (Height - d) / 2, d, d);
			}
		}

		/// <summary>
		/// Colour at a point of the control, or Color.Empty outside the wheel.
		/// </summary>
		private Color ColorAt(Point p)
		{
			Rectangle r = WheelBounds;
			float radius = r.Width / 2f;
			float dx = p.X - (r.X + radius), dy = (r.Y + radius) - p.Y;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy);
			if (distance > radius) return Color.Empty;
			return FromHsb((float)(Math.Atan2(dy, dx) * 180 / Math.PI), distance / radius, 1f);
		}

		private void SelectAt(Point p)
		{
			Color c = ColorAt(p);
			if (c.IsEmpty) return;
			m_SelectedPoint = p;
			m_SelectedColor = c;
			Invalidate();
			if (SelectedColorChanged != null) SelectedColorChanged(this, EventArgs.Empty);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left) SelectAt(new Point(e.X, e.Y));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left) SelectAt(new Point(e.X, e.Y));
		}

		protected override void OnResize(EventArgs e)
		{
			if (m_Wheel != null) m_Wheel.Dispose();
			m_Wheel = null;
			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = WheelBounds;
			if (m_Wheel == null)
			{
				m_Wheel = new Bitmap(Width, Height);
				for (int y = r.Top; y < r.Bottom; y++)
					for (int x = r.Left; x < r.Right; x++)
					{
						Color c = ColorAt(new Point(x, y));
						if (!c.IsEmpty) m_Wheel.SetPixel(x, y, c);
					}
			}
			e.Graphics.DrawImage(m_Wheel, 0, 0);
			if (m_SelectedPoint.X >= 0)
				e.Graphics.DrawEllipse(Pens.Black, m_SelectedPoint.X - 3, m_SelectedPoint.Y - 3, 6, 6);
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_Wheel != null) m_Wheel.Dispose();
			base.Dispose(disposing);
		}
	}
}
