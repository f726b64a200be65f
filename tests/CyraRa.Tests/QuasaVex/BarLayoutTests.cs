using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QuasaVex;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class BarLayoutTests
	{
		[Fact]
		public void ALayoutSavedToXmlLoadsIntoANewFormWithTheSameBarsSidesAndItems()
		{
			string layout;
			using (BarHost host = new BarHost())
			{
				host.AddToolbar("tools", eDockSide.Top, "Open", "Save");
				Bar menu = host.AddToolbar("menu", eDockSide.Left, "&File");
				menu.Items[0].SubItems.Add(new ButtonItem("Quit", "&Quit"));
				host.AddDockWindow("props", eDockSide.Right, "Properties");
				layout = host.Manager.LayoutDefinition;
			}
			using (BarHost host = new BarHost())
			{
				host.Manager.LayoutDefinition = layout;
				Assert.Equal(3, host.Manager.Bars.Count);
				Bar tools = host.Manager.Bars["tools"], menu = host.Manager.Bars["menu"], props = host.Manager.Bars["props"];
				Assert.Same(host.Top, tools.Parent);
				Assert.Equal(new[] { "Open", "Save" }, new[] { tools.Items[0].Text, tools.Items[1].Text });
				Assert.IsType<ButtonItem>(tools.Items[1]);
				Assert.Same(host.Left, menu.Parent);
				Assert.Equal("Quit", menu.Items[0].SubItems[0].Name);
				Assert.Same(host.Right, props.Parent);
				Assert.Equal(eLayoutType.DockContainer, props.LayoutType);
				Assert.IsType<DockContainerItem>(props.Items[0]);
				Assert.Equal("props", props.Text);
			}
		}

		[Fact]
		public void ALayoutSavedToAFileLoadsBackEveryBarPropertyTheMenuBarTheFloatingPlaceAndTheBackgroundImage()
		{
			string file = Path.GetTempFileName();
			try
			{
				using (BarHost host = new BarHost())
				{
					Bar menu = host.AddToolbar("menu", eDockSide.Top, "&File", "&Help");
					menu.MenuBar = menu.Stretch = true;
					Bar tools = host.AddToolbar("tools", eDockSide.Top, "Open", "Save");
					tools.DockLine = 1;
					tools.DockOffset = 40;
					tools.Text = "Tools";
					tools.GrabHandleStyle = eGrabHandleStyle.Double;
					tools.Style = eDotNetBarStyle.Office2003;
					tools.ImageSize = eBarImageSize.Large;
					tools.DockedBorderStyle = eBorderType.SingleLine;
					tools.WrapItemsDock = tools.CanHide = tools.TabNavigation = tools.CustomBar = tools.EqualButtonSize = tools.AutoSyncBarCaption = true;
					tools.WrapItemsFloat = tools.HideFloatingInactive = tools.AcceptDropItems = tools.CanAutoHide = tools.ShowToolTips = false;
					tools.AutoHideAnimationTime = 250;
					tools.SingleLineColor = Color.Red;
					tools.CaptionBackColor = Color.Blue;
					tools.BackColor = Color.Yellow;
					host.AddToolbar("picture", eDockSide.Bottom, "Print").BackgroundImage = new Bitmap(4, 4);
					Bar floating = host.AddToolbar("floating", eDockSide.Left, "Cut");
					floating.DockSide = eDockSide.None;
					floating.Parent.Location = new Point(120, 80);
					host.AddDockWindow("props", eDockSide.Right, "Properties").AutoHide = true;
					host.Manager.SaveLayout(file);
				}
				string saved = File.ReadAllText(file);
				using (BarHost host = new BarHost())
				{
					host.AddToolbar("picture", eDockSide.Top, "Old");
					host.Manager.LoadLayout(file);
					Bar menu = host.Manager.Bars["menu"], floating = host.Manager.Bars["floating"];
					Assert.True(menu.MenuBar);
					Assert.Same(host.Top, menu.Parent);
					Assert.Equal(eBarState.Floating, floating.BarState);
					Assert.Equal(new Point(120, 80), floating.Parent.Location);
					Assert.NotNull(host.Manager.Bars["picture"].BackgroundImage);
					Assert.Same(host.Bottom, host.Manager.Bars["picture"].Parent);
					Assert.Equal(eDotNetBarStyle.Office2003, host.Manager.Bars["tools"].Style);
					Assert.Equal(eBarState.AutoHide, host.Manager.Bars["props"].BarState);
					host.Manager.SaveLayout(file);
					Assert.Equal(saved, File.ReadAllText(file));
				}
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
