using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QuasaVex.Rendering;

namespace Painting
{
	/// <summary>
	/// Paints check boxes and radio buttons in the colours of a check box state colour table.
	/// </summary>
	internal class CheckBoxPainter
	{
		public void PaintCheckBox(Graphics g, Rectangle bounds, Office2007CheckBoxStateColorTable colors, CheckState state)
		{
			Fill(g, colors.CheckBackground, bounds, false);
			Rectangle inner = bounds;
			inner.Inflate(-2, -2);
			Fill(g, colors.CheckInnerBackground, inner, false);
			DrawBorder(g, colors.CheckInnerBorder, inner, false);
			DrawBorder(g, colors.CheckBorder, bounds, false);
			Color sign = colors.CheckSign == null ? Color.Empty : colors.CheckSign.Start;
			if (sign.IsEmpty)
				return;
			if (state == CheckState.Checked)
			{
				SmoothingMode mode = g.SmoothingMode;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using (Pen pen = new Pen(sign, 1.6f))
					g.DrawLines(pen, new Point[] { new Point(inner.X + 1, inner.Y + inner.Height / 2), new Point(inner.X + inner.Width / 2 - 1, inner.Bottom - 2), new Point(inner.Right - 1, inner.Y + 1) });
				g.SmoothingMode = mode;
			}
			else if (state == CheckState.Indeterminate)
			{
				Rectangle r = inner;
				r.Inflate(-2, -2);
				using (SolidBrush brush = new SolidBrush(sign))
					g.FillRectangle(brush, r);
			}
		}

		public void PaintRadioButton(Graphics g, Rectangle bounds, Office2007CheckBoxStateColorTable colors, bool isChecked)
		{
			SmoothingMode mode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Fill(g, colors.CheckBackground, bounds, true);
			DrawBorder(g, colors.CheckBorder, bounds, true);
			Color sign = colors.CheckSign == null ? Color.Empty : colors.CheckSign.Start;
			if (isChecked && !sign.IsEmpty)
			{
				Rectangle r = bounds;
				r.Inflate(-bounds.Width / 4, -bounds.Height / 4);
				using (SolidBrush brush = new SolidBrush(sign))
					g.FillEllipse(brush, r);
			}
			g.SmoothingMode = mode;
		}

		private static void Fill(Graphics g, LinearGradientColorTable table, Rectangle r, bool ellipse)
		{
			if (table == null || table.Start.IsEmpty || r.Width <= 0 || r.Height <= 0)
				return;
			using (Brush brush = table.End.IsEmpty ? (Brush)new SolidBrush(table.Start) : new LinearGradientBrush(r, table.Start, table.End, table.GradientAngle))
			{
				if (ellipse)
					g.FillEllipse(brush, r);
				else
					g.FillRectangle(brush, r);
			}
		}

		private static void DrawBorder(Graphics g, Color color, Rectangle r, bool ellipse)
		{
			if (color.IsEmpty)
				return;
			using (Pen pen = new Pen(color))
			{
				if (ellipse)
					g.DrawEllipse(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
				else
					g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
			}
		}
	}
}
