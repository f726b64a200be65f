using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace QuasaVex
{
	/// <summary>
	/// Paints a button item with the visual theme's toolbar button look.
	/// </summary>
	internal static class ThemedButtonItemPainter
	{
		public static void PaintButton(ButtonItem button, ItemPaintArgs pa)
		{
			PushButtonState state = PushButtonState.Normal;
			if (!button.GetEnabled(pa.ContainerControl))
				state = PushButtonState.Disabled;
			else if (button.IsMouseDown)
				state = PushButtonState.Pressed;
			else if (button.IsMouseOver || button.Checked)
				state = PushButtonState.Hot;
			ButtonRenderer.DrawButton(pa.Graphics, button.DisplayRectangle, button.Text, button.GetFont(pa, false), button.Image, button.DisplayRectangle, button.Focused, state);
		}
	}
}
