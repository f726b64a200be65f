/*
 * Paints drop shadows around a rectangle in two styles. Paint strokes nested one-pixel outlines
 * that get darker inward, offset down and right. Paint2 stamps a radial-gradient corner bitmap at
 * four corners and fills linear-gradient strips along the edges. Both read every input from a
 * ShadowPaintInfo, whose Size is the shadow thickness in pixels. Each puts back the clip or
 * smoothing mode it changes before returning.
 */
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace QuasaVex
{
	public class ShadowPainter
	{
		public ShadowPainter()
		{
		}

		/// <summary>
		/// Traces r as one open figure with one-pixel steps at the corners, so each stroked ring
		/// looks slightly rounded instead of square.
		/// </summary>
		static GraphicsPath CreatePath(Rectangle r)
		{
            GraphicsPath path = new GraphicsPath();
            path.AddLine(r.Left + 1, r.Y, r.Right - 1, r.Y);
            path.AddLine(r.Right - 1, r.Y, r.Right - 1, r.Y + 1);
            path.AddLine(r.Right - 1, r.Y + 1, r.Right, r.Y + 1);
            path.AddLine(r.Right, r.Y + 1, r.Right, r.Bottom - 1);
            path.AddLine(r.Right, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            path.AddLine(r.Right - 1, r.Bottom - 1, r.Right - 1, r.Bottom);
            path.AddLine(r.Right - 1, r.Bottom, r.Left + 1, r.Bottom);
            path.AddLine(r.Left + 1, r.Bottom, r.Left + 1, r.Bottom - 1);
            path.AddLine(r.Left + 1, r.Bottom - 1, r.Left, r.Bottom - 1);
            path.AddLine(r.Left, r.Bottom - 1, r.Left, r.Top + 1);
            return path;
        }

		/// <summary>
		/// Draws info.Size rings, one pixel apart. The clip excludes the control's area (or
		/// ClipRectangle when set), so the shadow never covers the control itself.
		/// </summary>
		public static void Paint(ShadowPaintInfo info)
		{
			Graphics gr = info.Graphics;
			// Indexed by ring: the first and outermost ring uses alpha 14, and each ring inward is
			// darker, up to 128 for the fifth.
			Color[] col = new Color[] {
										  Color.FromArgb(14, Color.Black),
									      Color.FromArgb(43, Color.Black),
										  Color.FromArgb(84, Color.Black),
										  Color.FromArgb(113, Color.Black),
										  Color.FromArgb(128, Color.Black)
									  };
            // Kept so the caller's clip is restored at the end; otherwise the exclusion would stay
            // on the Graphics.
            Region r = gr.Clip;
			if (info.ClipRectangle.IsEmpty)
			{
				gr.SetClip(info.Rectangle, CombineMode.Exclude);
			}
            else
            {
                gr.SetClip(info.ClipRectangle, CombineMode.Exclude);
            }

			Rectangle br = info.Rectangle;

            br.Width-=1;
            br.Height-=1;
			// With Size 3 and a 100x50 rectangle, d is 1, so the box shrinks to 99x49, moves by
			// (1,1) and grows to 101x51. It then reaches two pixels past the control on the right
			// and bottom.
			int d = info.Size / 2;
			br.Offset(d, d);
			br.Width+=info.Size - d;
			br.Height+=info.Size - d;

			for (int i = 0; i < info.Size; i++)
			{
				using (Pen p = new Pen(col[i], 1))
				{
					using (GraphicsPath path = CreatePath(br))
					{
						gr.DrawPath(p, path);
					}
					br.Inflate(-1, -1);
				}
			}
            gr.Clip = r;
        }

		/// <summary>
		/// b is the control rectangle shifted down and right by Size - 1, and the shadow fills its
		/// outer Size-pixel band. Nothing is drawn when Size is 2 or less.
		/// </summary>
		public static void Paint2(ShadowPaintInfo info)
		{
			if (info.Size <= 2)
				return;
			Graphics g = info.Graphics;
			Color c = Color.FromArgb(128, Color.Black);
			Rectangle b = info.Rectangle;
			b.Offset(info.Size - 1, info.Size - 1);
			// The bitmap holds the top-left quarter of an ellipse of radius Size centred on its
			// bottom-right corner. It is darkest there and fades to transparent toward the
			// top-left.
			using (Bitmap shd = new Bitmap(info.Size, info.Size))
			{
				using (Graphics shd_g = Graphics.FromImage(shd))
				{
					using (GraphicsPath path = new GraphicsPath())
					{
						path.AddEllipse(0, 0, info.Size * 2, info.Size * 2);
						using (PathGradientBrush shd_gb = new PathGradientBrush(path))
						{
							shd_gb.CenterColor = c;
							shd_gb.SurroundColors = new Color[] { Color.Transparent };
							shd_g.FillRectangle(shd_gb,
								new Rectangle(0, 0, info.Size, info.Size));
						}
					}
				}
				g.DrawImage(shd, b.X, b.Y);
				// Each 90-degree clockwise turn points the dark corner inward for the next stamp:
				// top-right, then bottom-right, then bottom-left.
				shd.RotateFlip(RotateFlipType.Rotate90FlipNone);
				g.DrawImage(shd, b.Right - info.Size, b.Y);
				shd.RotateFlip(RotateFlipType.Rotate90FlipNone);
				g.DrawImage(shd, b.Right - info.Size, b.Bottom - info.Size);
				shd.RotateFlip(RotateFlipType.Rotate90FlipNone);
				g.DrawImage(shd, b.X, b.Bottom - info.Size);
			}
			SmoothingMode old_sm = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.None;
			// The top strip spans between the corner bitmaps, Size - 1 tall, fading from
			// transparent outside to the shadow colour inside. The offset below moves it to the
			// bottom edge with the colours reversed; the left and right strips repeat this with a
			// 0-degree gradient.
			Rectangle r = new Rectangle(b.X + info.Size, b.Y + 1, b.Width - info.Size * 2, info.Size - 1);
			using (LinearGradientBrush gb = Drawing.BackgroundFiller.CreateLinearGradientBrush(r, Color.Transparent, c, 90f))
			{
				g.FillRectangle(gb, r);
			}
			r.Offset(0, b.Height - info.Size - 1);
			using (LinearGradientBrush gb = Drawing.BackgroundFiller.CreateLinearGradientBrush(r, c, Color.Transparent, 90f))
			{
				g.FillRectangle(gb, r);
			}

			r = new Rectangle(b.X, b.Y + info.Size, info.Size, b.Height - info.Size * 2);
			using (LinearGradientBrush gb = Drawing.BackgroundFiller.CreateLinearGradientBrush(r, Color.Transparent, c, 0f))
			{
				g.FillRectangle(gb, r);
			}
			r.Offset(b.Width - info.Size - 1, 0);
			using (LinearGradientBrush gb = Drawing.BackgroundFiller.CreateLinearGradientBrush(r, c, Color.Transparent, 0f))
			{
				g.FillRectangle(gb, r);
			}
			g.SmoothingMode = old_sm;
		}
	}

    /// <summary>
    /// Defines the information used to paint a shadow.
    /// </summary>
    public class ShadowPaintInfo
    {
        /// <summary>
        /// Gets graphics object to draw items on.
        /// </summary>
        public Graphics Graphics;

        /// <summary>
        /// Gets the bounds of the control.
        /// </summary>
        public Rectangle Rectangle;

        /// <summary>
        /// Gets shadow size.
        /// </summary>
        public int Size;

        /// <summary>
        /// Gets the current clip rectangle.
        /// </summary>
        public Rectangle ClipRectangle;

        /// <summary>
        /// Defaults to no Graphics, empty bounds and clip, and a 3-pixel shadow. An empty
        /// ClipRectangle makes Paint exclude Rectangle instead.
        /// </summary>
        public ShadowPaintInfo()
        {
            Graphics = null;
            Rectangle = Rectangle.Empty;
            Size = 3;
            ClipRectangle = Rectangle.Empty;
        }
    }

}
