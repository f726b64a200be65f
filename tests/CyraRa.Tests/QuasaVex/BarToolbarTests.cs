using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuasaVex;
using QuasaVex.Rendering;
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
				Paint(bar).Dispose();

				BarHost.Click(bar, BarHost.Centre(save));
				Assert.Equal(new[] { "bar Save", "manager Save" }, clicked);
			}
		}

		[Fact]
		public void DockedToolbarTakesItsBackgroundFromItsStyleSource()
		{
			using (BarHost host = new BarHost())
			{
				Bar bar = host.AddToolbar("tools", eDockSide.Top, "Open");
				ColorScheme scheme = host.Manager.ColorScheme;
				scheme.BarBackground = scheme.BarBackground2 = Color.Red;
				Assert.Equal(Color.Red.ToArgb(), BackgroundPixel(bar));

				bar.Style = eDotNetBarStyle.Office2007;
				Assert.NotEqual(Color.Red.ToArgb(), BackgroundPixel(bar));
				Office2007Renderer renderer = (Office2007Renderer)GlobalManager.Renderer;
				Office2007ColorTable table = renderer.ColorTable;
				try
				{
					renderer.ColorTable = new Office2007ColorTable();
					renderer.ColorTable.LegacyColors.BarBackground = renderer.ColorTable.LegacyColors.BarBackground2 = Color.Blue;
					Assert.Equal(Color.Blue.ToArgb(), BackgroundPixel(bar));
				}
				finally
				{
					renderer.ColorTable = table;
				}
			}
		}

		/// <summary>The bar painted as its OnPaint paints it.</summary>
		private static Bitmap Paint(Bar bar)
		{
			Bitmap b = new Bitmap(bar.Width, bar.Height);
			using (Graphics g = Graphics.FromImage(b))
				typeof(Control).GetMethod("OnPaint", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(bar, new object[] { new PaintEventArgs(g, bar.ClientRectangle) });
			return b;
		}

		/// <summary>A pixel of the bar's background near its top right corner, clear of items and border.</summary>
		private static int BackgroundPixel(Bar bar)
		{
			using (Bitmap b = Paint(bar))
				return b.GetPixel(bar.Width - 2, 1).ToArgb();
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
