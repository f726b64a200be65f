using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ColorPickerDialogs;
using QuasaVex.Editors;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	// One collection: libgdiplus text measuring is not safe from two test threads at once.
	[Collection("QuasaVex dialogs")]
	public class DialogColorPickerTests
	{
		private static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		private static void Press(Control c, int x, int y)
		{
			c.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}

		[Fact]
		public void WheelSlidersAndInputsSetTheColourThatOkReturns()
		{
			using (ColorPickerForm form = new ColorPickerForm())
			{
				form.BaseColor = Color.Blue;
				Control wheel = Field<Control>(form, "colorWheel");
				IntegerInput red = Field<IntegerInput>(form, "redInput");
				IntegerInput green = Field<IntegerInput>(form, "greenInput");
				Exception error = null;
				form.Shown += delegate
				{
					try
					{
						// The wheel's centre has no saturation: white.
						Press(wheel, wheel.Width / 2, wheel.Height / 2);
						Assert.Equal(Color.White.ToArgb(), form.CurrentColor.ToArgb());
						Assert.Equal(255, red.Value);

						// Top left of the hue field is full red; half way down the strip halves it.
						Control strip = Field<Control>(form, "brightnessStrip");
						Press(Field<Control>(form, "hueSlider"), 0, 0);
						Assert.Equal(Color.Red.ToArgb(), form.CurrentColor.ToArgb());
						Press(strip, 5, (strip.Height - 1) / 2);
						Assert.InRange(form.CurrentColor.R, 126, 129);
						Assert.Equal(0, form.CurrentColor.G);

						// Typed values are held to 0..255.
						red.Value = -5;
						green.Value = 300;
						Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), form.CurrentColor.ToArgb());
					}
					catch (Exception e)
					{
						error = e;
					}
					form.OkDialogButton.PerformClick();
				};
				Assert.Equal(DialogResult.OK, form.ShowDialog());
				Assert.Null(error);
				Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), form.CurrentColor.ToArgb());
				Assert.Equal(Color.Blue, form.BaseColor);
			}
		}

		[Fact]
		public void CancelClosesTheDialogWithCancel()
		{
			using (ColorPickerForm form = new ColorPickerForm())
			{
				form.Shown += delegate { form.CancelDialogButton.PerformClick(); };
				Assert.Equal(DialogResult.Cancel, form.ShowDialog());
				Assert.True(form.CurrentColor.IsEmpty);
			}
		}
	}
}
