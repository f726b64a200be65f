using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using QuasaVex;
using TabStripScroll;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class TabStripPaintTests
	{
		private static int Colours(Bitmap bitmap, Rectangle r)
		{
			HashSet<int> colours = new HashSet<int>();
			r.Intersect(new Rectangle(Point.Empty, bitmap.Size));
			for (int x = r.X; x < r.Right; x++)
				for (int y = r.Y; y < r.Bottom; y++)
					colours.Add(bitmap.GetPixel(x, y).ToArgb());
			return colours.Count;
		}

		[Fact]
		public void EveryStyleAndAlignmentLaysOutAndPaintsItsTabs()
		{
			foreach (eTabStripStyle style in Enum.GetValues(typeof(eTabStripStyle)))
			{
				foreach (eTabStripAlignment side in Enum.GetValues(typeof(eTabStripAlignment)))
				{
					bool vertical = side == eTabStripAlignment.Left || side == eTabStripAlignment.Right;
					using (TabStripHost strip = new TabStripHost(vertical ? 60 : 300, vertical ? 300 : 40, "One", "Two"))
					{
						strip.Style = style;
						strip.TabAlignment = side;
						using (Bitmap bitmap = strip.PaintToBitmap())
						{
							foreach (TabItem tab in strip.Tabs)
							{
								string what = style + " " + side + " " + tab.Text;
								Rectangle r = tab.DisplayRectangle;
								Assert.True(r.Width > 4 && r.Height > 4 && strip.ClientRectangle.IntersectsWith(r), what + " " + r);
								Assert.True(Colours(bitmap, r) > 1, what + " is not painted");
							}
							Assert.False(strip.Tabs[0].DisplayRectangle.IntersectsWith(strip.Tabs[1].DisplayRectangle), style + " " + side);
						}
					}
				}
			}
		}

		[Fact]
		public void EveryStylePaintsTheTabIcon()
		{
			using (Bitmap red = new Bitmap(16, 16))
			{
				using (Graphics g = Graphics.FromImage(red))
					g.Clear(Color.Red);
				using (Icon icon = Icon.FromHandle(red.GetHicon()))
				{
					foreach (eTabStripStyle style in Enum.GetValues(typeof(eTabStripStyle)))
					{
						using (TabStripHost strip = new TabStripHost(300, 40, "One", "Two"))
						{
							strip.Style = style;
							strip.Tabs[0].Icon = icon;
							using (Bitmap bitmap = strip.PaintToBitmap())
							{
								Rectangle r = strip.Tabs[0].DisplayRectangle;
								bool found = false;
								for (int x = r.X; x < r.Right && !found; x++)
									for (int y = r.Y; y < r.Bottom && !found; y++)
										found = bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb();
								Assert.True(found, style + " paints no icon");
							}
						}
					}
				}
			}
		}

		[Fact]
		public void MoreTabsThanFitShowScrollButtonsThatScroll()
		{
			using (TabStripHost strip = new TabStripHost(200, 26, "One", "Two"))
			{
				strip.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
				for (int i = 3; i <= 12; i++)
				{
					TabItem tab = new TabItem();
					tab.Text = "Tab " + i;
					strip.Tabs.Add(tab);
				}
				strip.PaintToBitmap().Dispose();
				Assert.False(strip.GetSystemBoxRectangle().IsEmpty);

				TabScrollButtons buttons = (TabScrollButtons)typeof(TabStrip).GetField("navigationBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(strip);
				int first = strip.Tabs[0].DisplayRectangle.X;
				strip.ClickAt(TabStripHost.Centre(buttons.GetNextButtonBounds()));
				Assert.Equal(first, strip.Tabs[1].DisplayRectangle.X);
				strip.PaintToBitmap().Dispose();
				strip.ClickAt(TabStripHost.Centre(buttons.GetPreviousButtonBounds()));
				Assert.Equal(first, strip.Tabs[0].DisplayRectangle.X);
			}
		}

		[Fact]
		public void CloseButtonClosesTheTabUnlessCancelled()
		{
			using (TabStripHost strip = new TabStripHost(300, 26, "One", "Two"))
			{
				strip.CloseButtonOnTabsVisible = true;
				bool cancel = true;
				int raised = 0;
				strip.TabItemClose += delegate(object s, TabStripActionEventArgs e) { raised++; e.Cancel = cancel; };
				strip.PaintToBitmap().Dispose();
				Rectangle close = strip.Tabs[1].CloseButtonBounds;
				Assert.False(close.IsEmpty);

				strip.ClickAt(TabStripHost.Centre(close));
				Assert.Equal(1, raised);
				Assert.Equal(2, strip.Tabs.Count);

				cancel = false;
				strip.ClickAt(TabStripHost.Centre(close));
				Assert.Single(strip.Tabs);
				Assert.Equal("One", strip.Tabs[0].Text);
			}
		}

		[Fact]
		public void MeasureTabItemSetsTheSizeAndPreRenderCancelSkipsPainting()
		{
			using (TabStripHost strip = new TabStripHost(300, 26, "One", "Two"))
			{
				strip.MeasureTabItem += delegate(object s, MeasureTabItemEventArgs e) { e.Size = new Size(120, e.Size.Height); };
				strip.RecalcSize();
				Assert.Equal(120, strip.Tabs[1].DisplayRectangle.Width);

				Rectangle inner = strip.Tabs[1].DisplayRectangle;
				inner.Inflate(-3, -3);
				using (Bitmap painted = strip.PaintToBitmap())
					Assert.True(Colours(painted, inner) > 1);
				strip.PreRenderTabItem += delegate(object s, RenderTabItemEventArgs e) { e.Cancel = e.TabItem == strip.Tabs[1]; };
				using (Bitmap skipped = strip.PaintToBitmap())
					Assert.Equal(1, Colours(skipped, inner));
			}
		}
	}
}
