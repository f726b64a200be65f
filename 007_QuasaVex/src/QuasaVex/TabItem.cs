using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using QuasaVex.ContentManager;

namespace QuasaVex
{
	/// <summary>
	/// One tab of a TabStrip: its text, image, colours and the rectangle the layout gave it.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class TabItem : Component, IBlock
	{
		private string m_Text = "";
		private string m_Name = "";
		private bool m_Visible = true;
		private Image m_Image = null;
		private Icon m_Icon = null;
		private Rectangle m_DisplayRectangle = Rectangle.Empty;
		private Rectangle m_CloseButtonBounds = Rectangle.Empty;
		private bool m_CloseButtonVisible = true;
		private ePredefinedColor m_PredefinedColor = ePredefinedColor.None;
		private Color m_BackColor = Color.Empty;
		private Color m_BackColor2 = Color.Empty;
		private Control m_AttachedControl = null;
		internal TabStrip m_Parent = null;
		internal bool MouseOver = false;
		internal bool CloseButtonMouseOver = false;
		internal bool CloseButtonPressed = false;

		public TabItem()
		{
		}

		public TabItem(IContainer container) : this()
		{
			container.Add(this);
		}

		/// <summary>Gets or sets the caption of the tab.</summary>
		[DefaultValue("")]
		public string Text
		{
			get { return m_Text; }
			set
			{
				m_Text = value == null ? "" : value;
				OnLayoutChanged();
			}
		}

		/// <summary>Gets or sets the name of the tab.</summary>
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>Gets or sets whether the tab is shown.</summary>
		[DefaultValue(true)]
		public bool Visible
		{
			get { return m_Visible; }
			set
			{
				m_Visible = value;
				OnLayoutChanged();
			}
		}

		/// <summary>Gets or sets the image shown on the tab.</summary>
		public Image Image
		{
			get { return m_Image; }
			set
			{
				m_Image = value;
				OnLayoutChanged();
			}
		}

		/// <summary>Gets or sets the icon shown on the tab; it is drawn in place of the image.</summary>
		public Icon Icon
		{
			get { return m_Icon; }
			set
			{
				m_Icon = value;
				OnLayoutChanged();
			}
		}

		/// <summary>Gets or sets whether the tab shows a close button when the strip shows them.</summary>
		[DefaultValue(true)]
		public bool CloseButtonVisible
		{
			get { return m_CloseButtonVisible; }
			set
			{
				m_CloseButtonVisible = value;
				OnLayoutChanged();
			}
		}

		/// <summary>Gets or sets a ready-made colour pair for the tab.</summary>
		public ePredefinedColor PredefinedColor
		{
			get { return m_PredefinedColor; }
			set
			{
				m_PredefinedColor = value;
				switch (value)
				{
					case ePredefinedColor.Blue:
						SetColors(Color.FromArgb(221, 236, 254), Color.FromArgb(129, 169, 226));
						break;
					case ePredefinedColor.Green:
						SetColors(Color.FromArgb(231, 245, 219), Color.FromArgb(165, 212, 127));
						break;
					case ePredefinedColor.Yellow:
						SetColors(Color.FromArgb(255, 251, 216), Color.FromArgb(255, 229, 117));
						break;
					case ePredefinedColor.Orange:
						SetColors(Color.FromArgb(255, 236, 216), Color.FromArgb(255, 183, 112));
						break;
					case ePredefinedColor.Red:
						SetColors(Color.FromArgb(255, 222, 222), Color.FromArgb(236, 134, 134));
						break;
					default:
						SetColors(Color.Empty, Color.Empty);
						break;
				}
			}
		}

		private void SetColors(Color back, Color back2)
		{
			m_BackColor = back;
			m_BackColor2 = back2;
			if (m_Parent != null)
				m_Parent.Invalidate();
		}

		/// <summary>Gets or sets the background of the tab; empty takes the colour scheme's.</summary>
		public Color BackColor
		{
			get { return m_BackColor; }
			set { SetColors(value, m_BackColor2); }
		}

		/// <summary>Gets or sets the gradient end of the tab's background.</summary>
		public Color BackColor2
		{
			get { return m_BackColor2; }
			set { SetColors(m_BackColor, value); }
		}

		/// <summary>Gets or sets the control (usually a TabControlPanel) shown while the tab is selected.</summary>
		[DefaultValue(null)]
		public Control AttachedControl
		{
			get { return m_AttachedControl; }
			set { m_AttachedControl = value; }
		}

		/// <summary>Gets the strip the tab belongs to.</summary>
		[Browsable(false)]
		public TabStrip Parent
		{
			get { return m_Parent; }
		}

		/// <summary>Gets the side of the strip the tab sits on.</summary>
		[Browsable(false)]
		public eTabStripAlignment TabAlignment
		{
			get { return m_Parent == null ? eTabStripAlignment.Top : m_Parent.TabAlignment; }
		}

		/// <summary>Gets whether the tab is the selected tab of its strip.</summary>
		[Browsable(false)]
		public bool IsSelected
		{
			get { return m_Parent != null && m_Parent.SelectedTab == this; }
		}

		/// <summary>Gets the rectangle the layout gave the tab, in strip coordinates.</summary>
		[Browsable(false)]
		public Rectangle DisplayRectangle
		{
			get { return m_DisplayRectangle; }
		}

		/// <summary>Gets or sets the close button's rectangle, set while the tab is painted.</summary>
		[Browsable(false)]
		public Rectangle CloseButtonBounds
		{
			get { return m_CloseButtonBounds; }
			set { m_CloseButtonBounds = value; }
		}

		Rectangle IBlock.Bounds
		{
			get { return m_DisplayRectangle; }
			set { m_DisplayRectangle = value; }
		}

		internal void SetDisplayRectangle(Rectangle r)
		{
			m_DisplayRectangle = r;
		}

		internal Rectangle GetBaseRectangle()
		{
			return m_DisplayRectangle;
		}

		/// <summary>The image to draw on the tab, or null.</summary>
		internal Image GetImage()
		{
			return m_Image;
		}

		internal Size GetIconSize()
		{
			if (m_Icon == null)
				return Size.Empty;
			return new Size(System.Math.Min(m_Icon.Width, 16), System.Math.Min(m_Icon.Height, 16));
		}

		/// <summary>The colours the tab's icon is drawn through: its own, unchanged.</summary>
		internal ColorMatrix GetColorMatrix()
		{
			return new ColorMatrix();
		}

		private void OnLayoutChanged()
		{
			if (m_Parent != null)
				m_Parent.OnTabLayoutChanged();
		}

		public override string ToString()
		{
			return m_Text;
		}
	}
}
