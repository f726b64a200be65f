using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// An item that shows a text box on a bar.
	/// </summary>
	public class TextBoxItem : ImageItem
	{
		private TextBox m_TextBox = new TextBox();

		public TextBoxItem()
		{
			m_TextBox.TextChanged += delegate
			{
				DotNetBarManager manager = GetOwner() as DotNetBarManager;
				if (manager != null)
					manager.OnTextBoxItemTextChanged(this);
			};
		}

		public TextBox TextBox
		{
			get { return m_TextBox; }
		}

		public override void RecalcSize()
		{
			WidthInternal = m_TextBox.Width;
			HeightInternal = m_TextBox.Height;
		}

		public override void Paint(ItemPaintArgs p)
		{
			if (p.ContainerControl != null && m_TextBox.Parent != p.ContainerControl)
				p.ContainerControl.Controls.Add(m_TextBox);
			m_TextBox.Location = DisplayRectangle.Location;
			m_TextBox.Visible = Displayed;
		}
	}
}
