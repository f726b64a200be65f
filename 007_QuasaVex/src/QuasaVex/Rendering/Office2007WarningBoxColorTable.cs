using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of the warning box.
	/// </summary>
	public class Office2007WarningBoxColorTable
	{
		public Color BackColor = Color.Empty;
		public Color WarningBorderColor = Color.Empty;
		public Color WarningBackColor1 = Color.Empty;
		public Color WarningBackColor2 = Color.Empty;
	}
}
