using System.Drawing;
using QuasaVex;
using QuasaVex.AdvTree.Display;
using QuasaVex.Rendering;
using QuasaVex.WinForms.Drawing;
using TreeThemes;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class ColourSchemeTests
	{
		[Fact]
		public void ColorSchemeGivesColoursFromNumbersAndHexText()
		{
			Assert.Equal(Color.FromArgb(255, 0x12, 0x34, 0x56), ColorScheme.GetColor(0x123456));
			Assert.Equal(Color.FromArgb(255, 0x12, 0x34, 0x56), ColorScheme.GetColor("#123456"));
			Assert.Equal(Color.FromArgb(0x80, 0xFF, 0, 0), ColorScheme.GetColor("80FF0000"));
			Assert.True(ColorScheme.GetColor("12345").IsEmpty);
			Assert.True(new ColorFactory().GetColor("zz0000").IsEmpty);
		}

		[Fact]
		public void ColorSchemeColoursFollowTheStyle()
		{
			ColorScheme office2007 = new ColorScheme(eColorSchemeStyle.Office2007);
			Assert.Equal(eDotNetBarStyle.Office2007, office2007.GetStyle());
			Assert.Equal(ColorScheme.GetColor(16776409), office2007.ItemHotBackground);
			Assert.Equal(ColorScheme.GetColor(9276813), office2007.ItemDisabledText);

			ColorScheme xp = new ColorScheme();
			Assert.Equal(eDotNetBarStyle.OfficeXP, xp.GetStyle());
			Assert.Equal(SystemColors.ControlText, xp.ItemText);
			Assert.Equal(ColorBlendFactory.Blend(SystemColors.Highlight, SystemColors.Window), xp.ItemHotBackground);
			Assert.Equal(xp.ItemHotBackground, xp.ItemHotBackground2);
			ColorScheme office2003 = new ColorScheme(eDotNetBarStyle.Office2003);
			Assert.NotEqual(office2003.ItemHotBackground, office2003.ItemHotBackground2);
		}

		[Fact]
		public void TreeThemesFillATableForEachScheme()
		{
			ColorFactory cf = new ColorFactory();
			TreeColorTable blue = new TreeColorTable();
			TreeThemeColors.ApplyBlueTreeColorsAlt(blue, cf);
			TreeColorTable silver = new TreeColorTable();
			TreeThemeColors.ApplySilverTreeColors(silver, cf);

			Assert.Equal(ColorScheme.GetColor(0xa7cdf0), ((SolidFill)blue.Selection.FullRowSelect.Fill).Color);
			Assert.Equal(ColorScheme.GetColor(0xc4e8fa), ((SolidFill)silver.Selection.FullRowSelect.Fill).Color);
			Assert.Equal(ColorScheme.GetColor(0xe1e1e1), blue.GridLines);
			Assert.Equal(ColorScheme.GetColor(0xededed), silver.GridLines);
			Assert.Equal(4, ((GradientFill)blue.Selection.HighlightCells.Fill).ColorStops.Length);
			Assert.Equal(2, ((GradientFill)silver.Selection.HighlightCells.Fill).ColorStops.Length);
			Assert.Equal(Color.FromArgb(64, 0x31, 0x6a, 0xc5), ((SolidFill)blue.Selection.NodeMarker.Fill).Color);
			// The rectangle and ellipse glyphs share one table; the triangle has its own.
			Assert.Same(blue.ExpandRectangle, blue.ExpandEllipse);
			Assert.NotSame(blue.ExpandTriangle, blue.ExpandRectangle);
			Assert.Same(blue.ExpandRectangle.CollapseFill, blue.ExpandRectangle.ExpandMouseOverFill);
		}
	}
}
