using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a combo box in one state: the box and its expand button.
	/// </summary>
	public class Office2007ComboBoxStateColorTable
	{
		public Color Background = Color.Empty;
		public Color Border = Color.Empty;
		public Color ExpandText = Color.Empty;
		public LinearGradientColorTable ExpandBackground = new LinearGradientColorTable();
		public LinearGradientColorTable ExpandBorderInner = new LinearGradientColorTable();
		public LinearGradientColorTable ExpandBorderOuter = new LinearGradientColorTable();
	}
}
