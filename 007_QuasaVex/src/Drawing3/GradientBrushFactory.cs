using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Drawing3
{
	internal static class GradientBrushFactory
	{
		/// <summary>
		/// Reads an image written as base64 text (for example the ribbon start button images).
		/// Text that holds no image gives null.
		/// </summary>
		public static Image ColorFromString(string text)
		{
			try
			{
				byte[] data = Convert.FromBase64String(text);
				using (MemoryStream stream = new MemoryStream(data))
				{
					// The bitmap is copied so that it does not depend on the stream after return.
					using (Image image = Image.FromStream(stream))
						return new Bitmap(image);
				}
			}
			catch (FormatException)
			{
				return null;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	
		/// <summary>
		/// A linear gradient brush over the rectangle; a rectangle with no area gets a 1 pixel one.
		/// </summary>
		public static LinearGradientBrush CreateLinearBrush(Rectangle r, Color start, Color end, int angle)
		{
			if (r.Width <= 0)
				r.Width = 1;
			if (r.Height <= 0)
				r.Height = 1;
			return new LinearGradientBrush(r, start, end, angle);
		}

		/// <summary>
		/// Whether the control can be measured and painted: it exists and is not disposed.
		/// </summary>
		public static bool I8CkYWqkG(Control c)
		{
			return c != null && !c.IsDisposed && !c.Disposing;
		}

		/// <summary>
		/// A graphics to measure text for the control; the caller disposes it.
		/// </summary>
		public static Graphics hGNStQh3yb(Control c)
		{
			Graphics g = c.CreateGraphics();
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			return g;
		}
	
		/// <summary>
		/// Whether there is a style to paint.
		/// </summary>
		public static bool CanPaint(QuasaVex.ElementStyle style)
		{
			return style != null;
		}
	}
}
