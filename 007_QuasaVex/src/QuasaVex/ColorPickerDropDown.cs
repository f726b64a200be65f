using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// A button that drops down colour swatches; the swatch of SelectedColor is drawn selected.
	/// </summary>
	public class ColorPickerDropDown : ButtonItem
	{
		private Color m_SelectedColor = Color.Empty;

		public Color SelectedColor
		{
			get { return m_SelectedColor; }
			set { m_SelectedColor = value; }
		}
	}
}
