using QuasaVex.WinForms.Drawing;

namespace QuasaVex.AdvTree.Display
{
	/// <summary>How one kind of selection is painted: its fill, border and inner border (null when not drawn).</summary>
	public class SelectionColorTable
	{
		public Fill Fill;
		public Border Border;
		public Border InnerBorder;
	}
}
