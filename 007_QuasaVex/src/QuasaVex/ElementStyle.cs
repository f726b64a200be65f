using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The look of an element: background, border, corners and text colour. Class names the style
	/// class the style belongs to.
	/// </summary>
	public class ElementStyle
	{
		private Color m_BackColor = Color.Empty;
		private Color m_BackColor2 = Color.Empty;
		private int m_BackColorGradientAngle = 90;
		private Color m_BorderColor = Color.Empty;
		private eStyleBorderType m_Border = eStyleBorderType.None;
		private int m_BorderWidth;
		private int m_CornerDiameter;
		private eCornerType m_CornerType = eCornerType.Square;
		private Color m_TextColor = Color.Empty;
		private Font m_Font;

		/// <summary>
		/// Raised when a property that changes the look is set, unless the style is frozen.
		/// </summary>
		public event EventHandler StyleChanged;

		/// <summary>The control that paints with the style.</summary>
		public Control OwnerControl { get; set; }

		/// <summary>Name the style is found by in a style collection.</summary>
		public string Name { get; set; } = "";

		public string Class { get; set; } = "";
		public Color BackColor { get { return m_BackColor; } set { m_BackColor = value; OnStyleChanged(); } }
		public Color BackColor2 { get { return m_BackColor2; } set { m_BackColor2 = value; OnStyleChanged(); } }
		public int BackColorGradientAngle { get { return m_BackColorGradientAngle; } set { m_BackColorGradientAngle = value; OnStyleChanged(); } }
		public Color BorderColor { get { return m_BorderColor; } set { m_BorderColor = value; OnStyleChanged(); } }
		public eStyleBorderType Border { get { return m_Border; } set { m_Border = value; OnStyleChanged(); } }
		public int BorderWidth { get { return m_BorderWidth; } set { m_BorderWidth = value; OnStyleChanged(); } }
		public int CornerDiameter { get { return m_CornerDiameter; } set { m_CornerDiameter = value; OnStyleChanged(); } }
		public eCornerType CornerType { get { return m_CornerType; } set { m_CornerType = value; OnStyleChanged(); } }
		public Color TextColor { get { return m_TextColor; } set { m_TextColor = value; OnStyleChanged(); } }
		public Color TextShadowColor { get; set; } = Color.Empty;
		public Point TextShadowOffset { get; set; } = new Point(1, 1);
		public eStyleTextAlignment TextAlignment { get; set; } = eStyleTextAlignment.Near;
		public eStyleTextAlignment TextLineAlignment { get; set; } = eStyleTextAlignment.Center;
		public bool WordWrap { get; set; }
		public Font Font { get { return m_Font; } set { m_Font = value; OnStyleChanged(); } }

		public int MarginLeft { get; set; }
		public int MarginRight { get; set; }
		public int MarginTop { get; set; }
		public int MarginBottom { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public int PaddingTop { get; set; }
		public int PaddingBottom { get; set; }

		/// <summary>Left and right margin together.</summary>
		public int MarginHorizontal
		{
			get { return MarginLeft + MarginRight; }
		}

		/// <summary>Top and bottom margin together.</summary>
		public int MarginVertical
		{
			get { return MarginTop + MarginBottom; }
		}

		// Each side's border takes Border and BorderWidth unless it is set on its own.
		private eStyleBorderType? m_BorderTop, m_BorderBottom, m_BorderLeft, m_BorderRight;
		private int? m_BorderTopWidth, m_BorderBottomWidth, m_BorderLeftWidth, m_BorderRightWidth;

		public eStyleBorderType BorderTop { get { return m_BorderTop ?? Border; } set { m_BorderTop = value; } }
		public eStyleBorderType BorderBottom { get { return m_BorderBottom ?? Border; } set { m_BorderBottom = value; } }
		public eStyleBorderType BorderLeft { get { return m_BorderLeft ?? Border; } set { m_BorderLeft = value; } }
		public eStyleBorderType BorderRight { get { return m_BorderRight ?? Border; } set { m_BorderRight = value; } }
		public int BorderTopWidth { get { return m_BorderTopWidth ?? BorderWidth; } set { m_BorderTopWidth = value; } }
		public int BorderBottomWidth { get { return m_BorderBottomWidth ?? BorderWidth; } set { m_BorderBottomWidth = value; } }
		public int BorderLeftWidth { get { return m_BorderLeftWidth ?? BorderWidth; } set { m_BorderLeftWidth = value; } }
		public int BorderRightWidth { get { return m_BorderRightWidth ?? BorderWidth; } set { m_BorderRightWidth = value; } }

		public bool PaintTopBorder() { return BorderTop != eStyleBorderType.None && BorderTopWidth > 0; }
		public bool PaintBottomBorder() { return BorderBottom != eStyleBorderType.None && BorderBottomWidth > 0; }
		public bool PaintLeftBorder() { return BorderLeft != eStyleBorderType.None && BorderLeftWidth > 0; }
		public bool PaintRightBorder() { return BorderRight != eStyleBorderType.None && BorderRightWidth > 0; }

		/// <summary>
		/// The size the style was last measured for (ElementStyleLayout.SetStyleHeight).
		/// </summary>
		public Size Size { get; private set; } = Size.Empty;

		public void SetSize(Size size)
		{
			Size = size;
		}

		private bool m_Frozen;

		public void FreezeSet(bool freeze)
		{
			m_Frozen = freeze;
		}

		protected virtual void OnStyleChanged()
		{
			if (!m_Frozen && StyleChanged != null)
				StyleChanged(this, EventArgs.Empty);
		}

		/// <summary>The height the style was last measured for.</summary>
		public int Height
		{
			get { return Size.Height; }
		}

		/// <summary>
		/// The style of a cell that has none of its own: the text colour, font and alignment of
		/// the given style, with no background or border.
		/// </summary>
		public static ElementStyle GetDefaultCellStyle(ElementStyle parent)
		{
			ElementStyle style = new ElementStyle();
			style.TextColor = parent.TextColor;
			style.Font = parent.Font;
			style.TextAlignment = parent.TextAlignment;
			style.TextLineAlignment = parent.TextLineAlignment;
			style.WordWrap = parent.WordWrap;
			return style;
		}

		/// <summary>
		/// The text format the style's alignment and wrapping give.
		/// </summary>
		public eTextFormat GetTextFormat()
		{
			eTextFormat format = WordWrap ? eTextFormat.WordBreak : eTextFormat.SingleLine | eTextFormat.EndEllipsis;
			if (TextAlignment == eStyleTextAlignment.Center)
				format |= eTextFormat.HorizontalCenter;
			else if (TextAlignment == eStyleTextAlignment.Far)
				format |= eTextFormat.Right;
			if (TextLineAlignment == eStyleTextAlignment.Center)
				format |= eTextFormat.VerticalCenter;
			else if (TextLineAlignment == eStyleTextAlignment.Far)
				format |= eTextFormat.Bottom;
			return format;
		}
	}
}
