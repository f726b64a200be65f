using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Drawing
{
	internal static partial class GradientBrushFactory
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
		public static bool CanCreateGraphics(Control c)
		{
			return c != null && !c.IsDisposed && !c.Disposing;
		}

		/// <summary>
		/// A graphics to measure text for the control; the caller disposes it.
		/// </summary>
		public static Graphics CreateMeasureGraphics(Control c)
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
	
		/// <summary>
		/// Whether the style draws with the Office 2007 colour tables.
		/// </summary>
		public static bool IsOffice2007Style(QuasaVex.eDotNetBarStyle style)
		{
			return style == QuasaVex.eDotNetBarStyle.Office2007 || style == QuasaVex.eDotNetBarStyle.StyleManagerControlled;
		}

		/// <summary>
		/// A linear gradient brush over the rectangle; a rectangle with no area gets a 1 pixel one.
		/// </summary>
		public static LinearGradientBrush CreateLinearBrush(RectangleF r, Color start, Color end, int angle)
		{
			return CreateLinearBrush(Rectangle.Ceiling(r), start, end, angle);
		}

		/// <summary>
		/// The colour made lighter (positive percent) or darker (negative percent).
		/// </summary>
		public static Color ChangeBrightness(Color c, int percent)
		{
			float f = percent / 100f;
			int r = f > 0 ? (int)(c.R + (255 - c.R) * f) : (int)(c.R * (1 + f));
			int g = f > 0 ? (int)(c.G + (255 - c.G) * f) : (int)(c.G * (1 + f));
			int b = f > 0 ? (int)(c.B + (255 - c.B) * f) : (int)(c.B * (1 + f));
			return Color.FromArgb(c.A, System.Math.Min(255, System.Math.Max(0, r)), System.Math.Min(255, System.Math.Max(0, g)), System.Math.Min(255, System.Math.Max(0, b)));
		}

		/// <summary>
		/// Draws a 3D border on the given sides; the light edges take the light colour, the dark
		/// edges a darker one. Flat draws the whole border in the light colour.
		/// </summary>
		public static void DrawBorder3D(Graphics g, Rectangle r, System.Windows.Forms.Border3DStyle style, System.Windows.Forms.Border3DSide sides, Color light, bool flat)
		{
			bool raised = style == System.Windows.Forms.Border3DStyle.Raised || style == System.Windows.Forms.Border3DStyle.RaisedInner || style == System.Windows.Forms.Border3DStyle.RaisedOuter || style == System.Windows.Forms.Border3DStyle.Bump;
			Color dark = System.Windows.Forms.ControlPaint.Dark(light, 0.3f);
			Color topLeft = flat || raised ? light : dark;
			Color bottomRight = flat ? light : (raised ? dark : light);
			using (Pen p1 = new Pen(topLeft), p2 = new Pen(bottomRight))
			{
				if ((sides & System.Windows.Forms.Border3DSide.Top) != 0)
					g.DrawLine(p1, r.X, r.Y, r.Right - 1, r.Y);
				if ((sides & System.Windows.Forms.Border3DSide.Left) != 0)
					g.DrawLine(p1, r.X, r.Y, r.X, r.Bottom - 1);
				if ((sides & System.Windows.Forms.Border3DSide.Bottom) != 0)
					g.DrawLine(p2, r.X, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
				if ((sides & System.Windows.Forms.Border3DSide.Right) != 0)
					g.DrawLine(p2, r.Right - 1, r.Y, r.Right - 1, r.Bottom - 1);
			}
		}
	}
}
