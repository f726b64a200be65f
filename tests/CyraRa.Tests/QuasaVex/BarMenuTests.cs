using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuasaVex;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class BarMenuTests
	{
		private const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;

		private static Bar AddMenuBar(BarHost host, List<string> clicked)
		{
			Bar menu = host.AddToolbar("menu", eDockSide.Top, "&File", "&Help");
			menu.MenuBar = true;
			ButtonItem file = (ButtonItem)menu.Items[0];
			file.SubItems.Add(new ButtonItem("New", "&New"));
			ButtonItem quit = new ButtonItem("Quit", "&Quit");
			quit.Shortcuts.Add((eShortcut)Keys.F5);
			file.SubItems.Add(quit);
			host.Manager.ItemClick += delegate(object s, EventArgs e) { clicked.Add(((BaseItem)s).Name); };
			((IOwner)host.Manager).AddShortcutsFromItem(quit);
			return menu;
		}

		private static bool Key(BarHost host, int msg, Keys key)
		{
			Message m = Message.Create(host.Form.Handle, msg, (IntPtr)(int)key, IntPtr.Zero);
			return Registration.OwnerHookManager.Dispatch(ref m);
		}

		[Fact]
		public void ClickingAMenuOpensItsPopupAndAPopupItemRunsAndClosesIt()
		{
			using (BarHost host = new BarHost())
			{
				List<string> clicked = new List<string>();
				Bar menu = AddMenuBar(host, clicked);
				ButtonItem file = (ButtonItem)menu.Items[0];

				BarHost.Click(menu, BarHost.Centre(file.DisplayRectangle));
				MenuPanel popup = file.PopupControl as MenuPanel;
				Assert.NotNull(popup);
				Assert.True(popup.Visible && popup.Height > file.SubItems[0].HeightInternal, popup.Bounds.ToString());

				BarHost.Click(popup, BarHost.Centre(file.SubItems[1].DisplayRectangle));
				Assert.Equal(new[] { "Quit" }, clicked);
				Assert.Null(file.PopupControl);
				Assert.False(file.Expanded);
			}
		}

		[Fact]
		public void ClickingOrHoveringAnotherMenuWhileOneIsOpenLeavesOnlyItsPopupOpen()
		{
			using (BarHost host = new BarHost())
			{
				Bar menu = AddMenuBar(host, new List<string>());
				ButtonItem file = (ButtonItem)menu.Items[0], help = (ButtonItem)menu.Items[1];
				help.SubItems.Add(new ButtonItem("About", "&About"));

				BarHost.Click(menu, BarHost.Centre(file.DisplayRectangle));
				BarHost.Click(menu, BarHost.Centre(help.DisplayRectangle));
				Assert.NotNull(help.PopupControl);
				Assert.True(file.PopupControl == null && !file.Expanded);

				Point p = BarHost.Centre(file.DisplayRectangle);
				BarHost.Invoke(menu, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
				Assert.NotNull(file.PopupControl);
				Assert.True(help.PopupControl == null && !help.Expanded);
			}
		}

		[Fact]
		public void AltFocusesTheMenuBarAMnemonicOpensAMenuAndAShortcutRunsItsItem()
		{
			using (BarHost host = new BarHost())
			{
				List<string> clicked = new List<string>();
				Bar menu = AddMenuBar(host, clicked);
				ButtonItem file = (ButtonItem)menu.Items[0];

				Assert.True(Key(host, WM_SYSKEYUP, Keys.Menu));
				Assert.True(menu.IsMenuFocused());
				Assert.True(Key(host, WM_SYSKEYUP, Keys.F10));
				Assert.False(menu.IsMenuFocused());

				Assert.True(Key(host, WM_SYSKEYDOWN, Keys.F));
				Assert.NotNull(file.PopupControl);
				Key(host, WM_KEYDOWN, Keys.Escape);
				Assert.Null(file.PopupControl);

				Assert.True(Key(host, WM_KEYDOWN, Keys.F5));
				Assert.Equal(new[] { "Quit" }, clicked);
			}
		}
	}
}
