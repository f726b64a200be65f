using System.Collections.Generic;
using QuasaVex;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class TabStripEventTests
	{
		[Fact]
		public void SelectingATabRaisesChangingThenChangedAndCanBeCancelled()
		{
			using (TabStripHost strip = new TabStripHost(300, 26, "One", "Two", "Three"))
			{
				List<string> raised = new List<string>();
				bool cancel = false;
				strip.SelectedTabChanging += delegate(object s, TabStripTabChangingEventArgs e) { raised.Add("changing " + e.NewTab.Text); e.Cancel = cancel; };
				strip.SelectedTabChanged += delegate(object s, TabStripTabChangedEventArgs e) { raised.Add("changed " + e.OldTab.Text + ">" + e.NewTab.Text); };
				Assert.Equal("One", strip.SelectedTab.Text);
				strip.RecalcSize();

				strip.ClickAt(TabStripHost.Centre(strip.Tabs[1].DisplayRectangle));
				Assert.Equal(new[] { "changing Two", "changed One>Two" }, raised);
				Assert.Same(strip.Tabs[1], strip.SelectedTab);

				cancel = true;
				strip.ClickAt(TabStripHost.Centre(strip.Tabs[2].DisplayRectangle));
				Assert.Same(strip.Tabs[1], strip.SelectedTab);
				Assert.Equal("changing Three", raised[2]);
			}
		}

		[Fact]
		public void RemovingClearingAndMovingRaiseTheirEvents()
		{
			using (TabStripHost strip = new TabStripHost(300, 26, "One", "Two", "Three"))
			{
				List<string> raised = new List<string>();
				strip.TabRemoved += delegate(object s, System.EventArgs e) { raised.Add("removed " + ((TabItem)s).Text); };
				strip.TabsCleared += delegate { raised.Add("cleared"); };
				strip.TabMoved += delegate(object s, TabStripTabMovedEventArgs e) { raised.Add("moved " + e.Tab.Text + " " + e.OldIndex + ">" + e.NewIndex); };
				strip.RecalcSize();

				// Dragging the first tab onto the third moves it there.
				strip.Drag(TabStripHost.Centre(strip.Tabs[0].DisplayRectangle), TabStripHost.Centre(strip.Tabs[2].DisplayRectangle));
				Assert.Equal("moved One 0>2", raised[0]);
				Assert.Equal("One", strip.Tabs[2].Text);

				// Removing the selected tab selects the tab now at its place.
				strip.Tabs.Remove(strip.SelectedTab);
				Assert.Equal("removed One", raised[1]);
				Assert.Equal("Three", strip.SelectedTab.Text);

				strip.Tabs.Clear();
				Assert.Equal("cleared", raised[2]);
				Assert.Null(strip.SelectedTab);
			}
		}
	}
}
