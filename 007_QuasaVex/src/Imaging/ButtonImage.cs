using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Imaging
{
	/// <summary>
	/// The image a button paints. Disposing it releases only the copy it owns, never the button's
	/// own image.
	/// </summary>
	internal class ButtonImage : IDisposable
	{
		private Image m_Image;
		private bool m_Owned;

		public ButtonImage(Image image, bool owned)
		{
			m_Image = image;
			m_Owned = owned;
		}

		public void Draw(Graphics g, Rectangle bounds)
		{
			g.DrawImage(m_Image, bounds);
		}

		public void DrawImage(Graphics g, Rectangle bounds, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, ImageAttributes attributes)
		{
			g.DrawImage(m_Image, bounds, srcX, srcY, srcWidth, srcHeight, unit, attributes);
		}

		/// <summary>
		/// The image itself.
		/// </summary>
		public Image GetImage()
		{
			return m_Image;
		}

		public int GetWidth()
		{
			return m_Image.Width;
		}

		public int GetHeight()
		{
			return m_Image.Height;
		}

		public void Dispose()
		{
			if (m_Owned && m_Image != null)
				m_Image.Dispose();
			m_Image = null;
		}

		/// <summary>
		/// The icon drawn at the given size; the bitmap made from it is owned by this image.
		/// </summary>
		public ButtonImage(Icon icon, bool owned, Size size) : this(new Icon(icon, size).ToBitmap(), true)
		{
		}

		/// <summary>
		/// The icon drawn through the given colour matrix; the bitmap made from it is owned by this image.
		/// </summary>
		public ButtonImage(Icon icon, bool owned, ColorMatrix matrix) : this(new Bitmap(icon.Width, icon.Height), true)
		{
			using (Bitmap source = icon.ToBitmap())
			using (Graphics g = Graphics.FromImage(m_Image))
			using (ImageAttributes attributes = new ImageAttributes())
			{
				attributes.SetColorMatrix(matrix);
				g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
			}
		}
	}
}
