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
	}
}
