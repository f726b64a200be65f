using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// A button control drawn like a button item, with its own shape and text alignment.
	/// </summary>
	public class ButtonX : Control
	{
		private eButtonTextAlignment m_TextAlignment = eButtonTextAlignment.Center;
		private int m_ImageTextSpacing;
		private int m_CornerRadius = 2;
		private bool m_FocusCuesEnabled = true;

		public eButtonTextAlignment TextAlignment
		{
			get { return m_TextAlignment; }
			set { m_TextAlignment = value; }
		}

		public int ImageTextSpacing
		{
			get { return m_ImageTextSpacing; }
			set { m_ImageTextSpacing = value; }
		}

		public bool FocusCuesEnabled
		{
			get { return m_FocusCuesEnabled; }
			set { m_FocusCuesEnabled = value; }
		}

		public int GetCornerRadius()
		{
			return m_CornerRadius;
		}

		public IShapeDescriptor GetButtonShape()
		{
			return new RoundRectangleShapeDescriptor(m_CornerRadius);
		}
	}
}
