using System;
using System.Windows.Forms;

namespace QuasaVex.Controls
{
	/// <summary>
	/// Text box whose border is described by an element style.
	/// </summary>
	public class TextBoxX : TextBox
	{
		private ElementStyle m_Border = new ElementStyle();

		/// <summary>
		/// Style of the border; its Class names the style class used.
		/// </summary>
		public ElementStyle Border
		{
			get { return m_Border; }
		}
	}
}
