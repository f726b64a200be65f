using System.Drawing;
using System.Reflection;
using ColorTableBuilders;
using QuasaVex;
using QuasaVex.Rendering;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class ColourTableTests
	{
		private static Color Rgb(int rgb)
		{
			return Color.FromArgb(255, Color.FromArgb(rgb));
		}

		[Fact]
		public void ApplyOffice2007ColorsFillsEverySection()
		{
			Office2007ColorTable table = new Office2007ColorTable();
			Office2007ColorSetup.ApplyOffice2007Colors(table, new ColorFactory());

			foreach (FieldInfo field in typeof(Office2007ColorTable).GetFields(BindingFlags.Public | BindingFlags.Instance))
				Assert.True(field.GetValue(table) != null, field.Name + " is null");
			Assert.Equal(Rgb(5460819), table.RibbonControl.TabsBackground.Start);
			Assert.Equal(Color.FromArgb(196, Rgb(13553358)), table.ItemGroup.ItemGroupDividerDark);
			Assert.Equal(4, table.Bar.StatusBarAltBackground.Count);
			Assert.Equal(Rgb(4409170), table.Form.Active.CaptionTopBackground.Start);
			Assert.Equal(Rgb(4210752), table.AppScrollBar.Default.Background.Start);
			Assert.Equal(Rgb(3158064), table.TabControl.Default.Text);
			Assert.Equal(Rgb(0xe1e1e1), table.AdvTree.GridLines);
			Assert.Equal(16, table.StyleClasses.Count);
			Assert.Equal(Rgb(16777215), table.MenuButtonItemColors["Orange"].Default.Text);
			Assert.Equal(Rgb(14536603), table.LegacyColors.ItemHotBorder);
			// Tables are found by their enum name; an unknown name gives null.
			Assert.Equal(8, table.ButtonItemColors.Count);
			Assert.NotNull(table.ButtonItemColors["Office2007WithBackground"]);
			Assert.Equal(Rgb(0x6E9F5D), table.RibbonTabGroupColors["Green"].Background.End);
			Assert.Null(table.ButtonItemColors["NoSuchColor"]);
			// The disabled slider is the default one blended half and half with 0xCFCFCF.
			Assert.Equal(Color.FromArgb(255, (0x39 + 0xCF) / 2, (0x3F + 0xCF) / 2, (0x46 + 0xCF) / 2), table.Slider.Disabled.PartBorderColor);
			Assert.Equal(6, table.Slider.Disabled.PartBackground.Colors.Count);
		}

		[Fact]
		public void FactoryChangesEveryColourButTheRawProgressBarGradients()
		{
			Office2007ColorTable table = new Office2007ColorTable();
			Office2007ColorSetup.ApplyOffice2007Colors(table, new ColorBlendFactory(Color.White));
			Assert.Equal(ColorBlendFactory.Blend(Rgb(4210752), Color.White), table.AppScrollBar.Default.Background.Start);
			Assert.Equal(Rgb(8882571), table.ProgressBarItem.BackgroundColors.Colors[0].Color);
			// Filling again replaces the keyed entries instead of adding to them.
			Office2007ColorSetup.ApplyOffice2007Colors(table, new ColorFactory());
			Assert.Equal(8, table.ButtonItemColors.Count);
			Assert.Equal(4, table.RibbonTabItemColors.Count);
		}

		[Fact]
		public void ButtonBuildersGiveDistinctStates()
		{
			ColorFactory cf = new ColorFactory();
			Office2007ButtonItemColorTable orange = Office2007ColorSetup.CreateButtonItemColors(false, cf);
			Assert.True(orange.Default.TopBackground.IsEmpty);
			Assert.Null(orange.Default.Background);
			Assert.Equal(Rgb(16776409), orange.MouseOver.TopBackground.Start);
			Assert.Equal(Rgb(16299370), orange.Pressed.TopBackground.Start);
			Assert.Equal(Rgb(70 << 16 | 70 << 8 | 70), orange.Expanded.ExpandBackground);

			// The "with background" tables keep the hover states and replace Default and Disabled.
			Office2007ButtonItemColorTable silver = Office2007ColorSetup.CreateSilverButtonItemColors(cf);
			Assert.Equal(orange.Pressed.TopBackground.Start, silver.Pressed.TopBackground.Start);
			Assert.Equal(Rgb(16316665), silver.Default.TopBackground.Start);
			Assert.Equal(Rgb(9276813), silver.Disabled.Text);
			Assert.Equal(Rgb(0x4b4b4b), Office2007ColorSetup.CreateAlternateButtonColorTable(cf).Disabled.OuterBorder.Start);
			Assert.Equal(Rgb(0xc5d1de), Office2007ColorSetup.CreateDefaultButtonColorTable(cf).Disabled.OuterBorder.Start);
		}

		[Fact]
		public void RibbonAndTabGroupBuildersGiveDistinctStates()
		{
			ColorFactory cf = new ColorFactory();
			Office2007RibbonTabItemColorTable tab = Office2007ColorSetup.CreateOliveRibbonTabItemColors(cf);
			Assert.Equal(Rgb(0xffffff), tab.Default.Text);
			Assert.Equal(Rgb(0), tab.Selected.Text);
			Assert.Equal(Rgb(15004640), tab.Selected.InnerBorder.Start);
			Assert.Equal(Rgb(10802326), tab.SelectedMouseOver.InnerBorder.Start);

			Assert.NotEqual(Office2007ColorSetup.CreateRibbonBarDefaultColors(cf).TopBackground.Start, Office2007ColorSetup.CreateRibbonBarColors(cf).TopBackground.Start);
			Assert.Equal(15, Office2007ColorSetup.CreateRibbonBarColors(cf).TopBackgroundHeight);
			Assert.Equal(255, Office2007ColorSetup.CreateRibbonTabGroupHighlightColorTable(cf).BackgroundHighlight.Start.A);
			Assert.Equal(64, Office2007ColorSetup.CreateRibbonTabGroupColorTable(cf).BackgroundHighlight.Start.A);
		}

		[Fact]
		public void ScrollBarBuilderSharesTheDefaultBackgroundAndClearsDisabled()
		{
			Office2007ColorTable table = new Office2007ColorTable();
			ColorFactory cf = new ColorFactory();
			Office2007ColorSetup.ConfigureScrollBarColorTable(table, cf);
			Office2007ColorSetup.ConfigureScrollBarColorTable(table, cf);
			Office2007ScrollBarColorTable bar = table.ScrollBar;
			Assert.Same(bar.Default.Background, bar.Pressed.Background);
			Assert.Equal(5, bar.MouseOver.ThumbBackground.Count);
			Assert.Equal(Rgb(0x9ebee9), bar.Pressed.TrackBackground[0].Color);
			Assert.Equal(0, bar.Disabled.ThumbBackground.Count);
			Assert.True(bar.Disabled.TrackOuterBorder.IsEmpty);
		}

		[Fact]
		public void GlobalRendererIsAFilledOffice2007RendererUntilReplaced()
		{
			try
			{
				GlobalManager.Renderer = null;
				Office2007Renderer renderer = Assert.IsType<Office2007Renderer>(GlobalManager.Renderer);
				Assert.Same(renderer, GlobalManager.Renderer);
				Assert.Equal(Rgb(0), renderer.ColorTable.CheckBoxItem.Default.Text);
				Assert.Equal(6, renderer.ColorTable.RibbonButtonItemColors.Count);

				BaseRenderer other = new BaseRenderer();
				GlobalManager.Renderer = other;
				Assert.Same(other, GlobalManager.Renderer);
			}
			finally
			{
				GlobalManager.Renderer = null;
			}
		}
	}
}
