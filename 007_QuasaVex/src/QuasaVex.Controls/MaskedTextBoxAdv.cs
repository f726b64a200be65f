using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using QuasaVex.Design;

namespace QuasaVex.Controls
{
	/// <summary>
	/// Masked text box control; its Mask is edited at design time with the mask dialog.
	/// </summary>
	public class MaskedTextBoxAdv : Control
	{
		private MaskedTextBox m_MaskedTextBox = new MaskedTextBox();

		public MaskedTextBoxAdv()
		{
			m_MaskedTextBox.Dock = DockStyle.Fill;
			Controls.Add(m_MaskedTextBox);
		}

		/// <summary>
		/// The inner masked text box that does the editing.
		/// </summary>
		[Browsable(false)]
		public MaskedTextBox MaskedTextBox
		{
			get { return m_MaskedTextBox; }
		}

		/// <summary>
		/// Input mask of the text box.
		/// </summary>
		[Editor(typeof(MaskAdvPropertyEditor), typeof(UITypeEditor))]
		public string Mask
		{
			get { return m_MaskedTextBox.Mask; }
			set { m_MaskedTextBox.Mask = value; }
		}

		/// <summary>
		/// Type the input is parsed into when it is validated.
		/// </summary>
		public Type ValidatingType
		{
			get { return m_MaskedTextBox.ValidatingType; }
			set { m_MaskedTextBox.ValidatingType = value; }
		}
	}
}
