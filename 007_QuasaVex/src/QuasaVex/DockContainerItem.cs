using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// A dock window's page: a control shown in a dock container bar, with a tab of its own when
	/// the bar holds several.
	/// </summary>
	public class DockContainerItem : ImageItem
	{
		private Control m_Control;
		private Image m_Image;
		private int m_ImageIndex = -1;
		private Icon m_Icon;
		private Size m_MinimumSize = new Size(32, 32);
		private Size m_DefaultFloatingSize = new Size(128, 128);

		public DockContainerItem()
		{
		}

		public DockContainerItem(string name, string text)
		{
			Name = name;
			Text = text;
		}

		/// <summary>
		/// The control the page shows.
		/// </summary>
		public Control Control
		{
			get { return m_Control; }
			set { m_Control = value; }
		}

		public Image Image
		{
			get { return m_Image; }
			set { m_Image = value; }
		}

		public int ImageIndex
		{
			get { return m_ImageIndex; }
			set { m_ImageIndex = value; }
		}

		public Icon Icon
		{
			get { return m_Icon; }
			set { m_Icon = value; }
		}

		public Size MinimumSize
		{
			get { return m_MinimumSize; }
			set { m_MinimumSize = value; }
		}

		public Size DefaultFloatingSize
		{
			get { return m_DefaultFloatingSize; }
			set { m_DefaultFloatingSize = value; }
		}

		public int Width
		{
			get { return WidthInternal; }
		}

		public int Height
		{
			get { return HeightInternal; }
		}

		public override void RecalcSize()
		{
			WidthInternal = m_MinimumSize.Width;
			HeightInternal = m_MinimumSize.Height;
		}

		/// <summary>
		/// Places the page's control in the item's bounds; only the shown page's control is visible.
		/// </summary>
		public override void Paint(ItemPaintArgs p)
		{
			if (m_Control == null)
				return;
			if (p.ContainerControl != null && m_Control.Parent != p.ContainerControl)
				p.ContainerControl.Controls.Add(m_Control);
			m_Control.Bounds = DisplayRectangle;
			m_Control.Visible = Displayed;
		}
	}
}
