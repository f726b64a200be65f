using System;
using System.Drawing;
using System.Windows.Forms;
using App.Rendering.Office2007;
using ColorItemRendering;
using Office2007.RibbonBar;
using Office2007.RibbonTabGroup;
using QuasaVex;
using QuasaVex.Rendering;
using Rendering.Base;
using Rendering.Office2007;
using SystemCaptionRendering;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class ItemsRendererTests
	{
		private static readonly Office2007ColorTable Table = new Office2007Renderer().ColorTable;

		private static Bitmap Paint(int width, int height, Action<Graphics> paint)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				paint(g);
			}
			return bitmap;
		}

		private static void AssertNear(Color expected, Color actual)
		{
			Assert.True(Math.Abs(expected.R - actual.R) < 24 && Math.Abs(expected.G - actual.G) < 24 && Math.Abs(expected.B - actual.B) < 24, expected + " vs " + actual);
		}

		[Fact]
		public void ItemContainerDrawsItsGroupInTheItemGroupColours()
		{
			ItemContainer container = new ItemContainer();
			container.BeginGroup = true;
			container.Bounds = new Rectangle(0, 0, 60, 30);
			container.SubItems.Add(new ButtonItem("b", "B"));
			Office2007Renderer renderer = new Office2007Renderer();
			using (Control host = new Control())
			using (Bitmap bitmap = Paint(60, 30, g =>
			{
				ItemPaintArgs pa = new ItemPaintArgs(null, host, g, new ColorScheme(eDotNetBarStyle.Office2007));
				pa.SetRenderer(renderer);
				renderer.DrawItemContainer(new ItemContainerRendererEventArgs(g, container, pa));
			}))
			{
				AssertNear(Table.ItemGroup.OuterBorder.Start, bitmap.GetPixel(30, 0));
				AssertNear(Table.ItemGroup.TopBackground.Start, bitmap.GetPixel(30, 3));
			}
		}

		[Fact]
		public void DialogLauncherPaintsItsStateColoursAndGlyph()
		{
			Office2007RibbonBarRenderer renderer = new Office2007RibbonBarRenderer();
			renderer.ColorTable = Table;
			using (RibbonBar bar = new RibbonBar())
			using (Bitmap bitmap = Paint(16, 16, g =>
			{
				RibbonBarRendererEventArgs e = new RibbonBarRendererEventArgs(bar, g, new Rectangle(0, 0, 16, 16));
				e.MouseOver = true;
				renderer.PaintBar(e);
			}))
			{
				AssertNear(Table.DialogLauncher.MouseOver.OuterBorder.Start, bitmap.GetPixel(8, 0));
				AssertNear(Table.DialogLauncher.MouseOver.DialogLauncher, bitmap.GetPixel(4, 4));
			}
		}

		[Fact]
		public void TabGroupPaintsHeaderAndBorders()
		{
			Office2007RibbonTabGroupRenderer renderer = new Office2007RibbonTabGroupRenderer();
			renderer.ColorTable = Table;
			RibbonTabItemGroup group = new RibbonTabItemGroup();
			group.Color = eRibbonTabGroupColor.Green;
			group.GroupTitle = "Tools";
			Office2007RibbonTabGroupColorTable colors = Table.RibbonTabGroupColors["Green"];
			using (Control host = new Control())
			using (Bitmap bitmap = Paint(80, 60, g =>
			{
				ItemPaintArgs pa = new ItemPaintArgs(null, host, g, new ColorScheme(eDotNetBarStyle.Office2007));
				renderer.PaintGroup(new RibbonTabGroupRendererEventArgs(g, group, new Rectangle(0, 0, 80, 20), new Rectangle(0, 0, 80, 60), SystemFonts.DefaultFont, pa));
			}))
			{
				AssertNear(colors.Background.Start, bitmap.GetPixel(40, 0));
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(40, 50).ToArgb());
			}
		}

		[Fact]
		public void ProgressBarPaintsValueAndMarquee()
		{
			ProgressBarItem item = new ProgressBarItem();
			item.Bounds = new Rectangle(0, 0, 100, 16);
			item.Value = 40;
			Office2007Renderer renderer = new Office2007Renderer();
			Func<Bitmap> paint = () => Paint(100, 16, g =>
			{
				ItemPaintArgs pa = new ItemPaintArgs(null, null, g, new ColorScheme(eDotNetBarStyle.Office2007));
				pa.SetRenderer(renderer);
				item.Paint(pa);
			});
			using (Bitmap bitmap = paint())
			{
				AssertNear(Table.ProgressBarItem.OuterBorder, bitmap.GetPixel(50, 0));
				Assert.NotEqual(bitmap.GetPixel(20, 8), bitmap.GetPixel(80, 8));
			}
			item.ProgressType = eProgressItemType.Marquee;
			using (Bitmap bitmap = paint())
			{
				Assert.NotEqual(bitmap.GetPixel(5, 8), bitmap.GetPixel(50, 8));
				Assert.Equal(bitmap.GetPixel(50, 8), bitmap.GetPixel(95, 8));
			}
		}

		[Fact]
		public void ScrollBarPaintsThumbAndTrackInTheirStateColours()
		{
			Office2007ScrollBarRenderer renderer = new Office2007ScrollBarRenderer();
			renderer.ColorTable = Table;
			Office2007ScrollBarStateColorTable pressed = Table.ScrollBar.Pressed;
			using (Bitmap bitmap = Paint(17, 40, g => renderer.PaintThumb(g, new Rectangle(0, 0, 17, 40), ArrowDirection.Up, ScrollBarState.Pressed)))
				AssertNear(pressed.ThumbOuterBorder.Start, bitmap.GetPixel(8, 0));
			using (Bitmap bitmap = Paint(17, 40, g => renderer.PaintBackground(g, new Rectangle(0, 0, 17, 40), ScrollBarState.Default, true, false, false)))
				AssertNear(Table.ScrollBar.Default.Border.Start, bitmap.GetPixel(8, 0));
		}

		[Fact]
		public void ColorItemPaintsSwatchAndMouseOverBorder()
		{
			ColorItemRenderer renderer = new ColorItemRenderer();
			renderer.ColorTable = new Office2007Renderer().ColorTable;
			renderer.ColorTable.ColorItem.MouseOverOuterBorder = Color.Navy;
			renderer.ColorTable.ColorItem.MouseOverInnerBorder = Color.Yellow;
			ColorItem item = new ColorItem(Color.Red);
			item.Bounds = new Rectangle(0, 0, 13, 13);
			item.IsMouseOver = true;
			using (Bitmap bitmap = Paint(13, 13, g => renderer.DrawColorItem(new ColorItemRendererEventArgs(g, item))))
			{
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(6, 6).ToArgb());
				Assert.Equal(Color.Navy.ToArgb(), bitmap.GetPixel(6, 0).ToArgb());
				Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(6, 1).ToArgb());
			}
		}
	
		[Fact]
		public void MdiSystemItemPaintsTheHotButtonInTheButtonColours()
		{
			Office2007SystemItemRenderer renderer = new Office2007SystemItemRenderer();
			renderer.ColorTable = Table;
			MDISystemItem item = new MDISystemItem();
			item.Bounds = new Rectangle(0, 0, 60, 20);
			item.SetMouseOverButton(CaptionButtonStatus.Close);
			using (Bitmap bitmap = Paint(60, 20, g => renderer.Paint(new MdiSystemItemRendererEventArgs(g, item))))
			{
				AssertNear(Table.ButtonItemColors["Orange"].MouseOver.OuterBorder.Start, bitmap.GetPixel(42, 2));
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(8, 3).ToArgb());
			}
		}

		[Fact]
		public void CaptionButtonsPaintGlyphsAndTheHotBackground()
		{
			Office2007SystemCaptionRenderer renderer = new Office2007SystemCaptionRenderer();
			renderer.ColorTable = Table;
			SystemCaptionItem item = new SystemCaptionItem();
			Size size = item.GetSystemButtonSize();
			item.Bounds = new Rectangle(0, 0, size.Width * 3 + 2, size.Height);
			Point glyph = new Point(size.Width / 2, size.Height - size.Height / 4 - 2);
			using (Bitmap bitmap = Paint(item.Bounds.Width, size.Height, g => renderer.DrawSystemButtons(new SystemCaptionItemRendererEventArgs(g, item, false))))
			{
				Assert.Equal(Table.SystemButton.Default.Foreground.Start.ToArgb(), bitmap.GetPixel(glyph.X, glyph.Y).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(2, 2).ToArgb());
			}
			item.SetMouseOverButton(CaptionButtonStatus.Minimize);
			using (Bitmap bitmap = Paint(item.Bounds.Width, size.Height, g => renderer.DrawSystemButtons(new SystemCaptionItemRendererEventArgs(g, item, false))))
			{
				Assert.Equal(Table.SystemButton.MouseOver.Foreground.Start.ToArgb(), bitmap.GetPixel(glyph.X, glyph.Y).ToArgb());
				Assert.NotEqual(Color.White.ToArgb(), bitmap.GetPixel(2, 2).ToArgb());
			}
		}
	}
}
