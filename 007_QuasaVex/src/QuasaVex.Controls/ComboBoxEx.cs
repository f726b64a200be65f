using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex.Controls
{
	/// <summary>
	/// Combo box that draws its own items when DrawMode asks for owner drawing: each item's text
	/// on the item background.
	/// </summary>
	public class ComboBoxEx : ComboBox
	{
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
				TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
