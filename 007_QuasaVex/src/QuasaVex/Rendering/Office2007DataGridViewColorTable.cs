using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of the data grid view: column headers, rows and the row selector, each normal,
	/// selected, mouse-over and pressed.
	/// </summary>
	public class Office2007DataGridViewColorTable
	{
		public Color ColumnHeaderNormalBorder = Color.Empty;
		public Color ColumnHeaderSelectedBorder = Color.Empty;
		public Color ColumnHeaderSelectedMouseOverBorder = Color.Empty;
		public Color ColumnHeaderMouseOverBorder = Color.Empty;
		public Color ColumnHeaderPressedBorder = Color.Empty;
		public Color RowNormalBorder = Color.Empty;
		public Color RowSelectedBorder = Color.Empty;
		public Color RowSelectedMouseOverBorder = Color.Empty;
		public Color RowMouseOverBorder = Color.Empty;
		public Color RowPressedBorder = Color.Empty;
		public Color GridColor = Color.Empty;
		public Color SelectorBorder = Color.Empty;
		public Color SelectorBorderDark = Color.Empty;
		public Color SelectorBorderLight = Color.Empty;
		public Color SelectorMouseOverBorder = Color.Empty;
		public Color SelectorMouseOverBorderDark = Color.Empty;
		public Color SelectorMouseOverBorderLight = Color.Empty;
		public LinearGradientColorTable ColumnHeaderNormalBackground = new LinearGradientColorTable();
		public LinearGradientColorTable ColumnHeaderSelectedBackground = new LinearGradientColorTable();
		public LinearGradientColorTable ColumnHeaderSelectedMouseOverBackground = new LinearGradientColorTable();
		public LinearGradientColorTable ColumnHeaderMouseOverBackground = new LinearGradientColorTable();
		public LinearGradientColorTable ColumnHeaderPressedBackground = new LinearGradientColorTable();
		public LinearGradientColorTable RowNormalBackground = new LinearGradientColorTable();
		public LinearGradientColorTable RowSelectedBackground = new LinearGradientColorTable();
		public LinearGradientColorTable RowSelectedMouseOverBackground = new LinearGradientColorTable();
		public LinearGradientColorTable RowMouseOverBackground = new LinearGradientColorTable();
		public LinearGradientColorTable RowPressedBackground = new LinearGradientColorTable();
		public LinearGradientColorTable SelectorBackground = new LinearGradientColorTable();
		public LinearGradientColorTable SelectorSign = new LinearGradientColorTable();
		public LinearGradientColorTable SelectorMouseOverBackground = new LinearGradientColorTable();
		public LinearGradientColorTable SelectorMouseOverSign = new LinearGradientColorTable();
	}
}
