using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Background and border of a panel: BackColor1 fills it, and a single-line border is drawn on
	/// the chosen sides.
	/// </summary>
	public class PanelStyle
	{
		private PanelStyleColor m_BackColor1 = new PanelStyleColor();
		private eBorderType m_Border = eBorderType.None;
		private eBorderSide m_BorderSide = eBorderSide.All;
		private int m_GradientAngle;

		public PanelStyleColor BackColor1
		{
			get { return m_BackColor1; }
		}

		public eBorderType Border
		{
			get { return m_Border; }
			set { m_Border = value; }
		}

		public eBorderSide BorderSide
		{
			get { return m_BorderSide; }
			set { m_BorderSide = value; }
		}

		/// <summary>
		/// Angle of the background gradient; with one background colour the fill is plain.
		/// </summary>
		public int GradientAngle
		{
			get { return m_GradientAngle; }
			set { m_GradientAngle = value; }
		}

		/// <summary>
		/// Paints the background and border into the bounds.
		/// </summary>
		public void Paint(Graphics g, Rectangle r)
		{
			if (!m_BackColor1.Color.IsEmpty)
				using (SolidBrush brush = new SolidBrush(m_BackColor1.Color))
					g.FillRectangle(brush, r);
			if (m_Border != eBorderType.SingleLine)
				return;
			Pen pen = SystemPens.ControlDark;
			if ((m_BorderSide & eBorderSide.Left) != 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
			if ((m_BorderSide & eBorderSide.Right) != 0) g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
			if ((m_BorderSide & eBorderSide.Top) != 0) g.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
			if ((m_BorderSide & eBorderSide.Bottom) != 0) g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
		}
	}

	/// <summary>
	/// One colour of a panel style.
	/// </summary>
	public class PanelStyleColor
	{
		private Color m_Color = Color.Empty;

		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}
	}
}
