using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuasaVex;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class BarToolbarTests
	{
		[Fact]
		public void DockedToolbarLaysOutPaintsAndRaisesItemClick()
		{
			using (BarHost host = new BarHost())
			{
				Bar bar = host.AddToolbar("tools", eDockSide.Top, "Open", "Save");
				List<string> clicked = new List<string>();
				bar.ItemClick += delegate(object s, System.EventArgs e) { clicked.Add("bar " + ((BaseItem)s).Name); };
				host.Manager.ItemClick += delegate(object s, System.EventArgs e) { clicked.Add("manager " + ((BaseItem)s).Name); };

				Assert.Same(host.Top, bar.Parent);
				Assert.True(bar.Height > 0 && host.Top.Height >= bar.Height, "bar " + bar.Bounds + " site " + host.Top.Bounds);
				Rectangle save = bar.Items[1].DisplayRectangle;
				Assert.True(save.Left >= bar.Items[0].DisplayRectangle.Right && save.Width > 0, save.ToString());
				using (Bitmap b = new Bitmap(bar.Width, bar.Height))
				using (Graphics g = Graphics.FromImage(b))
					typeof(Control).GetMethod("OnPaint", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(bar, new object[] { new PaintEventArgs(g, bar.ClientRectangle) });

				BarHost.Click(bar, BarHost.Centre(save));
				Assert.Equal(new[] { "bar Save", "manager Save" }, clicked);
			}
		}

		[Fact]
		public void TheManagerStoresNoLicenceKeyItIsGiven()
		{
			using (DotNetBarManager manager = new DotNetBarManager())
			{
				manager.LicenseKey = "ABCD-EFGH-IJKL";
				Assert.NotEqual("ABCD-EFGH-IJKL", manager.LicenseKey);
			}
		}
	}
}
