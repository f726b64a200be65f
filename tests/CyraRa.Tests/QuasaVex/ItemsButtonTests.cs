using System.Drawing;
using System.Windows.Forms;
using ButtonLayout;
using QuasaVex;
using QuasaVex.Rendering;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class ItemsButtonTests
	{
		private static ButtonItem Layout(Control host, string text, Image image, eImagePosition position, bool subItems)
		{
			ButtonItem b = new ButtonItem("b", text);
			b.ContainerControl = host;
			b.Image = image;
			b.ImagePosition = position;
			b.ButtonStyle = eButtonStyle.ImageAndText;
			if (subItems)
				b.SubItems.Add(new ButtonItem("sub", "Sub"));
			ButtonLayoutCalculator.RecalcButtonLayout(b);
			return b;
		}

		[Fact]
		public void LayoutPlacesImageTextAndArrowApartAndGrowsWithText()
		{
			using (Control host = new Control())
			using (Bitmap image = new Bitmap(16, 16))
			{
				ButtonItem left = Layout(host, "Open", image, eImagePosition.Left, true);
				Rectangle img = left.GetImageDrawRect(), text = left.GetTextDrawRect(), arrow = left.GetArrowRectangle();
				Assert.False(img.IsEmpty || text.IsEmpty || arrow.IsEmpty);
				Assert.True(img.Right <= text.Right && text.X >= img.Right - 2);
				Assert.True(arrow.X >= text.Right - 4 && arrow.X >= img.Right);
				Assert.True(arrow.Right <= left.Bounds.Width);

				ButtonItem right = Layout(host, "Open", image, eImagePosition.Right, false);
				Assert.True(right.GetImageDrawRect().X > right.GetTextDrawRect().X);
				ButtonItem top = Layout(host, "Open", image, eImagePosition.Top, false);
				Assert.True(top.GetTextDrawRect().Y >= top.GetImageDrawRect().Bottom);
				ButtonItem bottom = Layout(host, "Open", image, eImagePosition.Bottom, false);
				Assert.True(bottom.GetImageDrawRect().Y >= bottom.GetTextDrawRect().Bottom);

				ButtonItem longer = Layout(host, "Open the selected backup job", image, eImagePosition.Left, true);
				Assert.True(longer.Bounds.Width > left.Bounds.Width);
				Assert.Equal(left.Bounds.Height, longer.Bounds.Height);
			}
		}

		private static Color PaintState(ButtonItem b, Control host, Office2007Renderer renderer, Point sample)
		{
			using (Bitmap bitmap = new Bitmap(b.Bounds.Width, b.Bounds.Height))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				ItemPaintArgs pa = new ItemPaintArgs(null, host, g, new ColorScheme(eDotNetBarStyle.Office2007));
				pa.SetRenderer(renderer);
				b.Paint(pa);
				return bitmap.GetPixel(sample.X, sample.Y);
			}
		}

		private static void AssertNear(Color expected, Color actual)
		{
			Assert.True(System.Math.Abs(expected.R - actual.R) < 24 && System.Math.Abs(expected.G - actual.G) < 24 && System.Math.Abs(expected.B - actual.B) < 24, expected + " vs " + actual);
		}

		[Fact]
		public void Office2007PainterPaintsEachStateInItsTableColours()
		{
			Office2007Renderer renderer = new Office2007Renderer();
			Office2007ButtonItemColorTable table = renderer.ColorTable.ButtonItemColors["Orange"];
			using (Control host = new Control())
			{
				ButtonItem b = new ButtonItem("b", "");
				b.Bounds = new Rectangle(0, 0, 60, 24);
				Point border = new Point(30, 0);

				Color normal = PaintState(b, host, renderer, border);
				b.IsMouseOver = true;
				Color hot = PaintState(b, host, renderer, border);
				AssertNear(table.MouseOver.OuterBorder.Start, hot);
				b.IsMouseDown = true;
				Color pressed = PaintState(b, host, renderer, border);
				AssertNear(table.Pressed.OuterBorder.Start, pressed);
				b.IsMouseDown = b.IsMouseOver = false;
				b.Checked = true;
				Color check = PaintState(b, host, renderer, border);
				AssertNear(table.Checked.OuterBorder.Start, check);
				b.Checked = false;
				b.Enabled = false;
				b.IsMouseOver = true;
				Color disabled = PaintState(b, host, renderer, border);

				Assert.Equal(Color.White.ToArgb(), normal.ToArgb());
				Assert.NotEqual(hot, pressed);
				Assert.NotEqual(hot, check);
				Assert.NotEqual(hot.ToArgb(), disabled.ToArgb());
			}
		}
	}
}
