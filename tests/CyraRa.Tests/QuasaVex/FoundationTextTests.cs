using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using QuasaVex;
using Runtime;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class FoundationTextTests
	{
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void MeasuresAndDrawsTextInBothPaths(bool useTextRenderer)
		{
			TextDrawingHelper.UseTextRenderer = useTextRenderer;
			try
			{
				using (Bitmap bitmap = new Bitmap(200, 100))
				using (Graphics g = Graphics.FromImage(bitmap))
				using (Font font = new Font(FontFamily.GenericSansSerif, 10f))
				{
					Size shortText = TextDrawingHelper.MeasureTextSize(g, "Hello", font);
					Size longText = TextDrawingHelper.MeasureTextSize(g, "Hello world, hello", font);
					Assert.True(longText.Width > shortText.Width);

					string text = "one two three four five six";
					Size wrapped = TextDrawingHelper.MeasureWrappedText(g, text, font, 60, eTextFormat.WordBreak | eTextFormat.SingleLine);
					Size oneLine = TextDrawingHelper.MeasureTextBounds(g, text, font, new Size(60, 0), eTextFormat.SingleLine);
					Assert.True(wrapped.Height >= 2 * oneLine.Height);

					Size vertical = TextDrawingHelper.MeasureTextBounds(g, "Hello world", font, Size.Empty, eTextFormat.Vertical);
					Assert.True(vertical.Height > vertical.Width);

					g.Clear(Color.White);
					TextDrawingHelper.DrawStringText(g, "Hello", font, Color.Empty, new Rectangle(0, 0, 200, 100), eTextFormat.Default);
					Assert.Equal(0, InkedPixels(bitmap));
					TextDrawingHelper.DrawText(g, "Hello", font, Color.Black, new Rectangle(0, 0, 200, 100), eTextFormat.HorizontalCenter);
					Assert.True(InkedPixels(bitmap) > 0);
				}
			}
			finally
			{
				TextDrawingHelper.UseTextRenderer = false;
			}
		}

		[Fact]
		public void ConvertsFormatFlags()
		{
			StringFormat format = TextDrawingHelper.ToStringFormat(eTextFormat.HorizontalCenter | eTextFormat.Right | eTextFormat.Bottom | eTextFormat.EndEllipsis | eTextFormat.HidePrefix | eTextFormat.Vertical);
			Assert.Equal(StringAlignment.Center, format.Alignment);
			Assert.Equal(StringAlignment.Far, format.LineAlignment);
			Assert.Equal(StringTrimming.EllipsisCharacter, format.Trimming);
			Assert.Equal(HotkeyPrefix.Hide, format.HotkeyPrefix);
			Assert.Equal(StringFormatFlags.NoWrap | StringFormatFlags.DirectionVertical, format.FormatFlags & (StringFormatFlags.NoWrap | StringFormatFlags.DirectionVertical));

			format = TextDrawingHelper.ToStringFormat(eTextFormat.Right | eTextFormat.NoPrefix | eTextFormat.WordBreak);
			Assert.Equal(StringAlignment.Far, format.Alignment);
			Assert.Equal(HotkeyPrefix.None, format.HotkeyPrefix);
			Assert.Equal((StringFormatFlags)0, format.FormatFlags & StringFormatFlags.NoWrap);

			Assert.Equal(TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom | TextFormatFlags.EndEllipsis | TextFormatFlags.HidePrefix | TextFormatFlags.SingleLine,
				TextDrawingHelper.ToLegacyFormatFlags(eTextFormat.HorizontalCenter | eTextFormat.Right | eTextFormat.Bottom | eTextFormat.EndEllipsis | eTextFormat.HidePrefix | eTextFormat.NoPrefix));
			Assert.Equal(TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormatFlags.RightToLeft,
				TextDrawingHelper.ToLegacyFormatFlags(eTextFormat.Right | eTextFormat.VerticalCenter | eTextFormat.NoPrefix | eTextFormat.WordBreak | eTextFormat.RightToLeft));
			Assert.Equal(TextFormatFlags.Default, TextDrawingHelper.ToLegacyFormatFlags(eTextFormat.Default));
		}

		private static int InkedPixels(Bitmap bitmap)
		{
			int count = 0;
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
					if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
						count++;
			return count;
		}
	}
}
