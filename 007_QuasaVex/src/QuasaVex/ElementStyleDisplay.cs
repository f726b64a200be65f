using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex.Rendering;
using Runtime;

namespace QuasaVex
{
	/// <summary>
	/// Paints element styles: background, border with its corners, and text.
	/// </summary>
	internal static class ElementStyleDisplay
	{
		/// <summary>
		/// The style to paint with: a style with a Class and no colours of its own takes the
		/// class's style from the current Office 2007 colour table.
		/// </summary>
		public static ElementStyle GetElementStyle(ElementStyle style)
		{
			if (style == null || style.Class == "" || !style.BackColor.IsEmpty || !style.BorderColor.IsEmpty)
				return style;
			Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
			if (renderer == null || !renderer.ColorTable.StyleClasses.ContainsKey(style.Class))
				return style;
			return renderer.ColorTable.StyleClasses[style.Class];
		}

		/// <summary>
		/// Paints the style's background and border inside the bounds less the margins, with
		/// round corners of CornerDiameter when CornerType is Rounded.
		/// </summary>
		public static void Paint(ElementStyleDisplayInfo e)
		{
			ElementStyle style = GetElementStyle(e.Style);
			Rectangle r = e.Bounds;
			r.X += style.MarginLeft;
			r.Y += style.MarginTop;
			r.Width -= style.MarginHorizontal + 1;
			r.Height -= style.MarginVertical + 1;
			if (r.Width <= 0 || r.Height <= 0)
				return;
			int corner = style.CornerType == eCornerType.Rounded ? style.CornerDiameter / 2 : 0;
			Graphics g = e.Graphics;
			using (GraphicsPath path = Drawing.BackgroundFiller.GetRoundRectanglePath(r, corner))
			{
				if (!style.BackColor.IsEmpty)
				{
					Rectangle fill = new Rectangle(r.X, r.Y, r.Width + 1, r.Height + 1);
					using (Brush brush = style.BackColor2.IsEmpty ? (Brush)new SolidBrush(style.BackColor) : new LinearGradientBrush(fill, style.BackColor, style.BackColor2, style.BackColorGradientAngle))
					{
						if (corner == 0)
							g.FillRectangle(brush, fill);
						else
							g.FillPath(brush, path);
					}
				}
				if (style.Border != eStyleBorderType.None && style.BorderWidth > 0 && !style.BorderColor.IsEmpty)
				{
					using (Pen pen = new Pen(style.BorderColor, style.BorderWidth))
					{
						pen.Alignment = PenAlignment.Inset;
						g.DrawPath(pen, path);
					}
				}
			}
		}

		/// <summary>
		/// Draws the text in the style's colour inside the bounds less margins, padding and
		/// border, with the style's text shadow first when it has one.
		/// </summary>
		public static void PaintText(ElementStyleDisplayInfo e, string text, Font font, bool rightToLeft, eTextFormat format)
		{
			ElementStyle style = GetElementStyle(e.Style);
			Rectangle r = ElementStyleLayout.GetInnerRect(style, e.Bounds);
			if (style.Font != null)
				font = style.Font;
			if (rightToLeft)
				format |= eTextFormat.RightToLeft;
			if (!style.TextShadowColor.IsEmpty)
			{
				Rectangle shadow = r;
				shadow.Offset(style.TextShadowOffset);
				TextDrawingHelper.DrawText(e.Graphics, text, font, style.TextShadowColor, shadow, format);
			}
			TextDrawingHelper.DrawText(e.Graphics, text, font, style.TextColor, r, format);
		}

		/// <summary>
		/// Adds the arc of one round corner of the rectangle to the path.
		/// </summary>
		public static void AddCornerArc(GraphicsPath path, Rectangle r, int cornerSize, RoundedCorner corner)
		{
			int d = cornerSize * 2;
			if (d <= 0)
			{
				switch (corner)
				{
					case RoundedCorner.TopLeft: path.AddLine(r.X, r.Y, r.X, r.Y); break;
					case RoundedCorner.TopRight: path.AddLine(r.Right, r.Y, r.Right, r.Y); break;
					case RoundedCorner.BottomRight: path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom); break;
					case RoundedCorner.BottomLeft: path.AddLine(r.X, r.Bottom, r.X, r.Bottom); break;
				}
				return;
			}
			switch (corner)
			{
				case RoundedCorner.TopLeft: path.AddArc(r.X, r.Y, d, d, 180, 90); break;
				case RoundedCorner.TopRight: path.AddArc(r.Right - d, r.Y, d, d, 270, 90); break;
				case RoundedCorner.BottomRight: path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90); break;
				case RoundedCorner.BottomLeft: path.AddArc(r.X, r.Bottom - d, d, d, 90, 90); break;
			}
		}
	}
}
