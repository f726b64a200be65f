using System.Drawing;
using System.Windows.Forms;
using QuasaVex;

namespace CyraRa.Tests.QuasaVex
{
	/// <summary>
	/// A TabStrip on a shown form, with the mouse and paint calls a user's actions make.
	/// </summary>
	internal class TabStripHost : TabStrip
	{
		public readonly Form Form = new Form();

		public TabStripHost(int width, int height, params string[] tabs)
		{
			Bounds = new Rectangle(0, 0, width, height);
			Form.ClientSize = new Size(width + 20, height + 20);
			Form.Controls.Add(this);
			foreach (string text in tabs)
			{
				TabItem tab = new TabItem();
				tab.Text = text;
				Tabs.Add(tab);
			}
			Form.Show();
		}

		public void ClickAt(Point p)
		{
			OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
		}

		public void Drag(Point from, Point to)
		{
			OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
			OnMouseMove(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
			OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
		}

		/// <summary>Paints the strip as a WM_PAINT would, into a new bitmap.</summary>
		public Bitmap PaintToBitmap()
		{
			Bitmap bitmap = new Bitmap(Width, Height);
			using (Graphics g = Graphics.FromImage(bitmap))
				OnPaint(new PaintEventArgs(g, ClientRectangle));
			return bitmap;
		}

		public static Point Centre(Rectangle r)
		{
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
				Form.Dispose();
		}
	}
}
