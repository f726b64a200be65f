using System.Collections.Generic;
using System.Windows.Forms;
using QuasaVex;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class BarCustomizeTests
	{
		[Fact]
		public void CustomizeOpensTheDialogAndTheContextMenuListsTheBars()
		{
			using (BarHost host = new BarHost())
			{
				Bar tools = host.AddToolbar("tools", eDockSide.Top, "Open");
				Bar edit = host.AddToolbar("edit", eDockSide.Top, "Cut");
				tools.CanHide = edit.CanHide = true;
				host.Manager.ShowCustomizeContextMenu = true;
				List<string> menu = new List<string>();
				host.Manager.PopupOpen += delegate(object s, PopupOpenEventArgs e)
				{
					foreach (BaseItem item in ((BaseItem)s).SubItems)
						menu.Add(item.Text);
				};

				((IOwnerBarSupport)host.Manager).BarContextMenu(tools, new MouseEventArgs(MouseButtons.Right, 1, 2, 2, 0));
				Assert.Equal(new[] { "tools", "edit", "Customize..." }, menu);

				host.Manager.Customize();
				Form dialog = host.Manager.GetCustomizeForm();
				Assert.True(dialog != null && dialog.Visible);
				Assert.Equal(2, ((CheckedListBox)dialog.Controls[0]).Items.Count);
				dialog.Close();
				Assert.Null(host.Manager.GetCustomizeForm());
			}
		}
	}
}
