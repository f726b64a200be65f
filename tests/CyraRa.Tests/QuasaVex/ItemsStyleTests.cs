using System.Drawing;
using System.Windows.Forms;
using Appearance;
using DockGrip;
using Layout;
using QuasaVex;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class ItemsStyleTests
	{
		[Fact]
		public void ElementStylePaintsGradientBorderAndRoundCornersWhereTheStyleSays()
		{
			ElementStyle style = new ElementStyle();
			style.BackColor = Color.Red;
			style.BackColor2 = Color.Blue;
			style.Border = eStyleBorderType.Solid;
			style.BorderWidth = 1;
			style.BorderColor = Color.Lime;
			style.CornerType = eCornerType.Rounded;
			style.CornerDiameter = 12;
			style.MarginLeft = 4;
			using (Bitmap bitmap = new Bitmap(44, 40))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				ElementStyleDisplay.Paint(new ElementStyleDisplayInfo(style, g, new Rectangle(0, 0, 44, 40)));
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(2, 20).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(4, 0).ToArgb());
				Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(24, 0).ToArgb());
				Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(4, 20).ToArgb());
				Color top = bitmap.GetPixel(24, 2), bottom = bitmap.GetPixel(24, 37);
				Assert.True(top.R > 200 && top.B < 60, top.ToString());
				Assert.True(bottom.B > 200 && bottom.R < 60, bottom.ToString());
			}
		}

		[Fact]
		public void DockGripPaintsBackgroundAndDots()
		{
			LayoutState state = new LayoutState();
			state.Bounds = new Rectangle(0, 0, 120, 8);
			state.Dock = DockStyle.Top;
			state.Colors = new AppearanceColors();
			state.Colors.BackColor = Color.Yellow;
			state.Colors.HighlightColor = Color.Red;
			state.Colors.PressedColor = Color.Blue;
			using (Bitmap bitmap = new Bitmap(120, 8))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				state.Graphics = g;
				new DockGripHandle().Paint(state);
				Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(2, 1).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(42, 2).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(44, 4).ToArgb());
			}
		}
	}
}
