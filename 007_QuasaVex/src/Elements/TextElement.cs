using System.Drawing;
using LayoutModel;
using QuasaVex;
using Runtime;

namespace Elements
{
	/// <summary>
	/// One word of markup text, with the space that follows it, drawn in the context's font and
	/// colour.
	/// </summary>
	internal class TextElement : ElementBase
	{
		public string Text;
		public bool TrailingSpace;

		public TextElement(string text, bool trailingSpace)
		{
			Text = text;
			TrailingSpace = trailingSpace;
		}

		public override void ArrangeInSize(Size availableSize, RenderContext d)
		{
			Size size = TextDrawingHelper.MeasureTextSize(d.Graphics, Text, d.CurrentFont);
			if (TrailingSpace)
				size.Width += TextDrawingHelper.MeasureTextSize(d.Graphics, "x x", d.CurrentFont).Width - TextDrawingHelper.MeasureTextSize(d.Graphics, "xx", d.CurrentFont).Width;
			size.Height = System.Math.Max(size.Height, d.CurrentFont.Height);
			Bounds = new Rectangle(Point.Empty, size);
		}

		protected override void DrawContent(Rectangle bounds, RenderContext d)
		{
			if (!d.InvalidRect.IsEmpty && !bounds.IntersectsWith(d.InvalidRect))
				return;
			eTextFormat format = eTextFormat.SingleLine | (d.ShowPrefix ? eTextFormat.Default : eTextFormat.HidePrefix);
			TextDrawingHelper.DrawText(d.Graphics, Text, d.CurrentFont, d.CurrentForeColor, bounds, format);
			if (d.Underline)
			{
				int width = TextDrawingHelper.MeasureTextSize(d.Graphics, Text, d.CurrentFont).Width;
				using (Pen pen = new Pen(d.CurrentForeColor))
					d.Graphics.DrawLine(pen, bounds.X, bounds.Bottom - 1, bounds.X + width, bounds.Bottom - 1);
			}
		}
	}
}
