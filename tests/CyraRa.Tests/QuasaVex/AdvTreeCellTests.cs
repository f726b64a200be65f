using System.Drawing;
using AdvTreeRendering;
using ColumnLayout;
using Elements;
using LayoutModel;
using QuasaVex.AdvTree;
using QuasaVex.AdvTree.Display;
using QuasaVex.TextMarkup;
using Runtime;
using TreeLayout;
using Xunit;
using ColorScheme = global::QuasaVex.ColorScheme;
using ElementStyle = global::QuasaVex.ElementStyle;

namespace CyraRa.Tests.QuasaVex
{
	public class AdvTreeCellTests
	{
		[Fact]
		public void CellRendererDrawsCheckBoxImageAndTextWhereTheLayoutPutThem()
		{
			using (Bitmap red = new Bitmap(16, 16))
			using (Bitmap bitmap = new Bitmap(200, 40))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				using (Graphics rg = Graphics.FromImage(red))
					rg.Clear(Color.Red);
				AdvTree tree = new AdvTree();
				Node node = new Node("Text");
				Cell cell = node.Cells[0];
				cell.CheckBoxVisible = true;
				cell.Checked = true;
				cell.Images.Image = red;
				tree.Nodes.Add(node);
				Assert.True(cell.CheckBoxBounds.Right <= cell.ImageBounds.X && cell.ImageBounds.Right <= cell.GetTextBounds().X);

				g.Clear(Color.White);
				ElementStyle style = new ElementStyle();
				style.TextColor = Color.Black;
				style.Font = tree.Font;
				NodeCellRenderer.Render(new NodeCellRendererEventArgs(g, cell, style, new ColorScheme(), new Point(0, 5)));
				Rectangle image = cell.ImageBounds;
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(image.X + 8, image.Y + 5 + 8).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(image.X + 8, image.Y + 8 - 5).ToArgb());
				Rectangle check = cell.CheckBoxBounds;
				check.Offset(0, 5);
				Assert.True(Inked(bitmap, check));
				Rectangle text = cell.GetTextBounds();
				text.Offset(0, 5);
				Assert.True(Inked(bitmap, text));
			}
		}

		private static bool Inked(Bitmap bitmap, Rectangle r)
		{
			for (int x = r.X; x < r.Right; x++)
				for (int y = r.Y; y < r.Bottom; y++)
					if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
						return true;
			return false;
		}

		[Fact]
		public void MarkupLaysOutBoldBreakImageAndLinkByTheFont()
		{
			using (Bitmap bitmap = new Bitmap(400, 100))
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Font font = new Font(FontFamily.GenericSansSerif, 10f))
			{
				ElementBase body = MarkupParser.Parse("<b>Hello</b> Hello<br/><img width=\"10\" height=\"30\"/><a href=\"x\">link</a>");
				RenderContext context = new RenderContext(g, font, Color.Black, false);
				body.Measure(new Size(400, 100), context);
				ElementBase bold = body.Elements[1], plain = body.Elements[3], image = body.Elements[5], link = body.Elements[7];
				Assert.Equal(TextDrawingHelper.MeasureTextSize(g, "Hello", font).Width, plain.Bounds.Width);
				Assert.True(bold.Bounds.Width > plain.Bounds.Width);
				Assert.Equal(bold.Bounds.Y, plain.Bounds.Y);
				Assert.Equal(new Rectangle(0, bold.Bounds.Bottom, 10, 30), image.Bounds);
				Assert.Equal(new Rectangle(10, image.Bounds.Y, link.Bounds.Width, 30), link.Bounds);
				Assert.Equal(new Size(bold.Bounds.Width + plain.Bounds.Width, bold.Bounds.Height + 30), body.Bounds.Size);

				body.Measure(new Size(bold.Bounds.Width + 2, 100), context);
				Assert.True(plain.Bounds.Y >= bold.Bounds.Bottom);

				Assert.Null(MarkupParser.Parse("plain text"));

				// An image from an assembly that is not there is measured as the placeholder.
				ElementBase missing = MarkupParser.Parse("<img src=\"NoSuchAssembly/picture.png\"/>");
				missing.Measure(new Size(400, 100), context);
				Assert.Equal(new Size(16, 16), missing.Elements[0].Bounds.Size);
			}
		}

		[Fact]
		public void ColumnLayoutSizesAbsoluteRelativeAndAutoColumns()
		{
			ColumnHeaderCollection columns = new ColumnHeaderCollection(null);
			ColumnHeader a = new ColumnHeader("a"), hidden = new ColumnHeader("h"), b = new ColumnHeader("b"), c = new ColumnHeader("c");
			a.Width.Absolute = 100;
			hidden.Visible = false;
			b.Width.Relative = 25;
			c.Width.AutoSize = true;
			c.Width.SetAutoSizeWidth(40);
			columns.Add(a);
			columns.Add(hidden);
			columns.Add(b);
			columns.Add(c);
			NodeLayoutContext context = new NodeLayoutContext();
			context.TreeColumns = columns;
			context.ColumnHeaderStyle = new ElementStyle();
			context.ColumnHeaderStyle.SetSize(new Size(0, 20));

			Assert.Equal(20, ColumnLayoutHelper.LayoutColumns(context, 10, 0, 500, 2));
			Assert.Equal(new Rectangle(10, 0, 100, 20), a.Bounds);
			Assert.Equal(new Rectangle(112, 0, 123, 20), b.Bounds);
			Assert.Equal(new Rectangle(237, 0, 40, 20), c.Bounds);
			Assert.Equal(new Rectangle(10, 0, 267, 20), columns.Bounds);
			Assert.True(a.IsFirstVisible && !b.IsFirstVisible && c.IsLastVisible && !a.IsLastVisible && columns.UsesRelativeWidth);

			a.Width.Absolute = 0;
			a.Width.Relative = 50;
			c.Visible = false;
			ColumnLayoutHelper.LayoutColumns(context, 0, 0, 400, 2);
			Assert.Equal(new Rectangle(0, 0, 198, 20), a.Bounds);
			Assert.Equal(new Rectangle(200, 0, 100, 20), b.Bounds);
		}
	}
}
