using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of the extended list view: border, column headers and selection.
	/// </summary>
	public class Office2007ListViewColorTable
	{
		public Color Border = Color.Empty;
		public Color ColumnSeparator = Color.Empty;
		public Color SelectionBorder = Color.Empty;
		public LinearGradientColorTable ColumnBackground = new LinearGradientColorTable();
		public LinearGradientColorTable SelectionBackground = new LinearGradientColorTable();
	}
}
