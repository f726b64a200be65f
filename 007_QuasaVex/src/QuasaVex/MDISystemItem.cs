using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuasaVex
{
	/// <summary>
	/// The system icon or the minimize, restore and close buttons of a maximized MDI child,
	/// shown on the menu bar.
	/// </summary>
	public class MDISystemItem : BaseItem
	{
		public bool IsSystemIcon;
		public Icon Icon;
		public bool MinimizeEnabled = true;
		public bool RestoreEnabled = true;
		public bool CloseEnabled = true;
		private CaptionButtonStatus m_MouseDownButton = CaptionButtonStatus.None;
		private CaptionButtonStatus m_MouseOverButton = CaptionButtonStatus.None;

		/// <summary>The button the mouse is pressed on.</summary>
		internal CaptionButtonStatus GetMouseDownButton()
		{
			return m_MouseDownButton;
		}

		/// <summary>The button the mouse is over.</summary>
		internal CaptionButtonStatus GetMouseOverButton()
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

		/// <summary>The size of one button.</summary>
		internal Size GetButtonSize()
		{
			return new Size(16, 16);
		}

		/// <summary>
		/// The glyph of the button (a bar, two windows or a cross) in the scheme's item text
		/// colour; the caller disposes it.
		/// </summary>
		internal Image CreateButtonImage(Graphics g, CaptionButtonStatus button, Rectangle r, ColorScheme colors)
		{
			Bitmap image = new Bitmap(System.Math.Max(1, r.Width), System.Math.Max(1, r.Height));
			using (Graphics ig = Graphics.FromImage(image))
			using (Pen pen = new Pen(colors.ItemText, 2))
			{
				int w = image.Width, h = image.Height, s = System.Math.Min(w, h) / 2;
				int x = (w - s) / 2, y = (h - s) / 2;
				if (button == CaptionButtonStatus.Minimize)
					ig.DrawLine(pen, x, y + s, x + s, y + s);
				else if (button == CaptionButtonStatus.Close)
				{
					ig.SmoothingMode = SmoothingMode.AntiAlias;
					ig.DrawLine(pen, x, y, x + s, y + s);
					ig.DrawLine(pen, x + s, y, x, y + s);
				}
				else
				{
					pen.Width = 1;
					ig.DrawRectangle(pen, x + 2, y, s - 2, s - 2);
					ig.DrawRectangle(pen, x, y + 2, s - 2, s - 2);
				}
			}
			return image;
		}

		public override void Paint(ItemPaintArgs p)
		{
		}
	}
}
