using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using QuasaVex;

namespace CyraRa.Tests.QuasaVex
{
	/// <summary>
	/// A shown form with a DotNetBarManager and its four edge dock sites, and the mouse calls a
	/// user's actions make on a bar.
	/// </summary>
	internal class BarHost : System.IDisposable
	{
		public readonly Form Form = new Form();
		public readonly DotNetBarManager Manager = new DotNetBarManager();
		public readonly DockSite Top = new DockSite(), Bottom = new DockSite(), Left = new DockSite(), Right = new DockSite();

		public BarHost()
		{
			Form.ClientSize = new Size(500, 400);
			Form.Controls.AddRange(new Control[] { Top, Bottom, Left, Right });
			Manager.TopDockSite = Top;
			Manager.BottomDockSite = Bottom;
			Manager.LeftDockSite = Left;
			Manager.RightDockSite = Right;
			Manager.ParentForm = Form;
			Form.Show();
		}

		/// <summary>A toolbar of buttons with the given texts, docked on the given side.</summary>
		public Bar AddToolbar(string name, eDockSide side, params string[] buttons)
		{
			Bar bar = new Bar(name);
			bar.Name = name;
			foreach (string text in buttons)
				bar.Items.Add(new ButtonItem(text.Replace("&", ""), text));
			bar.DockSide = side;
			Manager.Bars.Add(bar);
			return bar;
		}

		/// <summary>A dock window bar of one page with the given text.</summary>
		public Bar AddDockWindow(string name, eDockSide side, string page)
		{
			Bar bar = new Bar(name);
			bar.Name = name;
			bar.LayoutType = eLayoutType.DockContainer;
			bar.Items.Add(new DockContainerItem(page, page));
			bar.DockSide = side;
			Manager.Bars.Add(bar);
			return bar;
		}

		public static void Click(Control c, Point p)
		{
			Invoke(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			Invoke(c, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
		}

		public static void Invoke(Control c, string method, MouseEventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
		}

		public static Point Centre(Rectangle r)
		{
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		public void Dispose()
		{
			Manager.Dispose();
			Form.Dispose();
		}
	}
}
