using System.Drawing;
using System.Windows.Forms;
using QuasaVex.Rendering;

namespace QuasaVex
{
	/// <summary>
	/// Form that can take the Office 2007 look: with EnableCustomStyle set its background comes
	/// from the form colours of the Office 2007 colour table.
	/// </summary>
	public class Office2007Form : Form
	{
		private bool m_EnableCustomStyle;

		/// <summary>
		/// Whether the form takes its colours from the Office 2007 colour table.
		/// </summary>
		public bool EnableCustomStyle
		{
			get { return m_EnableCustomStyle; }
			set
			{
				m_EnableCustomStyle = value;
				Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
				Color back = (value && renderer != null) ? renderer.ColorTable.Form.BackColor : Color.Empty;
				// An empty colour resets BackColor to the system default.
				BackColor = back;
			}
		}
	}
}
