using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuasaVex;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class BarDockTests
	{
		/// <summary>Moves the mouse, with the left button down, to a point of the form.</summary>
		private static void DragTo(BarHost host, Bar bar, Point formPoint)
		{
			Cursor.Position = host.Form.PointToScreen(formPoint);
			Point p = bar.PointToClient(Cursor.Position);
			BarHost.Invoke(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
		}

		[Fact]
		public void DraggingAToolbarOffItsSiteFloatsItAndOntoAnotherSideDocksItThere()
		{
			using (BarHost host = new BarHost())
			{
				Bar bar = host.AddToolbar("tools", eDockSide.Top, "Open", "Save");
				bar.GrabHandleStyle = eGrabHandleStyle.Double;
				bar.RecalcLayout();
				List<string> raised = new List<string>();
				host.Manager.BarUndock += delegate(object s, EventArgs e) { raised.Add("undock " + ((Bar)s).Name); };
				host.Manager.BarDock += delegate(object s, EventArgs e) { raised.Add("dock " + ((Bar)s).Name); };

				Point grip = new Point(3, bar.Height / 2);
				BarHost.Invoke(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, grip.X, grip.Y, 0));
				DragTo(host, bar, new Point(250, 200));
				Assert.Equal(eBarState.Floating, bar.BarState);
				Assert.IsAssignableFrom<Form>(bar.Parent);
				Assert.Equal(0, host.Top.Height);

				DragTo(host, bar, new Point(2, 200));
				BarHost.Invoke(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				Assert.Equal(eBarState.Docked, bar.BarState);
				Assert.Same(host.Left, bar.Parent);
				Assert.Equal(eDockSide.Left, bar.DockSide);
				Assert.Equal(eOrientation.Vertical, bar.DockOrientation);
				Assert.True(host.Left.Width >= bar.Width && bar.Height > bar.Width, bar.Bounds.ToString());
				Assert.Equal(new[] { "undock tools", "dock tools" }, raised);
			}
		}

		[Fact]
		public void ADockWindowDraggedOntoAnotherBecomesItsTabAndAutoHideTakesABarOutAndBack()
		{
			using (BarHost host = new BarHost())
			{
				Bar props = host.AddDockWindow("props", eDockSide.Right, "Properties");
				Bar output = host.AddDockWindow("output", eDockSide.Bottom, "Output");
				props.GrabHandleStyle = output.GrabHandleStyle = eGrabHandleStyle.Caption;
				props.RecalcLayout();
				output.RecalcLayout();
				List<string> raised = new List<string>();
				host.Manager.AutoHideChanged += delegate(object s, EventArgs e) { raised.Add("autohide " + ((Bar)s).Name + " " + ((Bar)s).AutoHide); };

				BarHost.Invoke(output, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 5, 0));
				DragTo(host, output, new Point(200, 150));
				Assert.Equal(eBarState.Floating, output.BarState);
				DragTo(host, output, host.Form.PointToClient(props.PointToScreen(new Point(props.Width / 2, 5))));
				BarHost.Invoke(output, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				Assert.Equal(2, props.Items.Count);
				Assert.Equal("Output", props.Items[1].Text);
				Assert.False(output.Visible);

				props.AutoHide = true;
				Assert.Equal(eBarState.AutoHide, props.BarState);
				Assert.NotSame(host.Right, props.Parent);
				Assert.True(((IOwnerAutoHideSupport)host.Manager).RightAutoHidePanel.Visible);
				props.AutoHideVisible = true;
				Assert.True(props.Visible && props.Width > 0, props.Bounds.ToString());
				props.AutoHide = false;
				Assert.Equal(eBarState.Docked, props.BarState);
				Assert.Same(host.Right, props.Parent);
				Assert.Equal(new[] { "autohide props True", "autohide props False" }, raised);
			}
		}

		/// <summary>Runs the form's messages and timers for the given time.</summary>
		private static void Pump(int ms)
		{
			for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; System.Threading.Thread.Sleep(20))
				Application.DoEvents();
		}

		[Fact]
		public void AnAutoHiddenBarsTabShowsItsTextAndTheBarSlidesBackWhenTheMouseLeavesOrTheFocusMovesOn()
		{
			using (BarHost host = new BarHost())
			{
				TextBox other = new TextBox();
				host.Form.Controls.Add(other);
				other.BringToFront();
				Bar props = host.AddDockWindow("props", eDockSide.Right, "Properties");
				props.RecalcLayout();
				props.AutoHide = true;
				AutoHidePanel panel = ((IOwnerAutoHideSupport)host.Manager).RightAutoHidePanel;

				// The text's ink runs along the vertical tab: far taller than wide.
				Rectangle ink = Rectangle.Empty;
				using (Bitmap b = new Bitmap(panel.Width, panel.Height))
				using (Graphics g = Graphics.FromImage(b))
				{
					typeof(Control).GetMethod("OnPaint", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(panel, new object[] { new PaintEventArgs(g, panel.ClientRectangle) });
					for (int y = 0; y < b.Height; y++)
						for (int x = 2; x < b.Width - 2; x++)
							if (b.GetPixel(x, y).A > 128 && b.GetPixel(x, y).R < 100)
								ink = ink.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(ink, new Rectangle(x, y, 1, 1));
				}
				Assert.True(ink.Height > 3 * ink.Width, ink.ToString());

				Point tab = new Point(panel.Width / 2, 10);
				Cursor.Position = panel.PointToScreen(tab);
				BarHost.Click(panel, tab);
				Pump(400);
				Assert.True(props.Visible && props.Right <= panel.Left && host.Right.Width == 0, props.Bounds + " " + host.Right.Bounds);
				Cursor.Position = other.PointToScreen(new Point(2, 2));
				BarHost.Click(other, new Point(2, 2));
				Pump(400);
				Assert.False(props.Visible);

				BarHost.Click(panel, tab);
				Cursor.Position = props.PointToScreen(new Point(props.Width / 2, props.Height / 2));
				props.Focus();
				Cursor.Position = other.PointToScreen(new Point(2, 2));
				Pump(400);
				Assert.True(props.Visible);
				other.Focus();
				Pump(100);
				Assert.False(props.Visible);
			}
		}
	}
}
