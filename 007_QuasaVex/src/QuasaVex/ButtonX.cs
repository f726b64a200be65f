using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// A button control drawn like a button item, with its own shape and text alignment.
	/// </summary>
	public class ButtonX : Control, IButtonControl
	{
		private eButtonTextAlignment m_TextAlignment = eButtonTextAlignment.Center;
		private int m_ImageTextSpacing;
		private int m_CornerRadius = 2;
		private bool m_FocusCuesEnabled = true;
		private DialogResult m_DialogResult = DialogResult.None;
		private eButtonColor m_ColorTable = eButtonColor.Orange;
		private eDotNetBarStyle m_Style = eDotNetBarStyle.Office2007;
		private bool m_IsDefault;
		private IShapeDescriptor m_Shape;
		private Image m_Image;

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
			return m_Shape != null ? m_Shape : new RoundRectangleShapeDescriptor(m_CornerRadius);
		}

		/// <summary>
		/// Shape of the button; null gives round corners of the corner radius.
		/// </summary>
		public IShapeDescriptor Shape
		{
			get { return m_Shape; }
			set { m_Shape = value; Invalidate(); }
		}

		/// <summary>
		/// Image shown on the button.
		/// </summary>
		public Image Image
		{
			get { return m_Image; }
			set { m_Image = value; Invalidate(); }
		}

		/// <summary>
		/// Result the parent form takes when the button is clicked.
		/// </summary>
		public DialogResult DialogResult
		{
			get { return m_DialogResult; }
			set { m_DialogResult = value; }
		}

		/// <summary>
		/// Predefined colour table of the button.
		/// </summary>
		public eButtonColor ColorTable
		{
			get { return m_ColorTable; }
			set { m_ColorTable = value; Invalidate(); }
		}

		/// <summary>
		/// Look of the button.
		/// </summary>
		public eDotNetBarStyle Style
		{
			get { return m_Style; }
			set { m_Style = value; Invalidate(); }
		}

		public void NotifyDefault(bool value)
		{
			m_IsDefault = value;
			Invalidate();
		}

		public void PerformClick()
		{
			if (CanSelect) OnClick(EventArgs.Empty);
		}

		protected override void OnClick(EventArgs e)
		{
			Form form = FindForm();
			if (form != null && m_DialogResult != DialogResult.None) form.DialogResult = m_DialogResult;
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ControlPaint.DrawButton(e.Graphics, ClientRectangle, Enabled ? ButtonState.Normal : ButtonState.Inactive);
			if (m_IsDefault) e.Graphics.DrawRectangle(SystemPens.WindowFrame, 0, 0, Width - 1, Height - 1);
			if (m_Image != null)
				e.Graphics.DrawImage(m_Image, (Width - m_Image.Width) / 2, (Height - m_Image.Height) / 2, m_Image.Width, m_Image.Height);
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			base.OnPaint(e);
		}
	}
}
