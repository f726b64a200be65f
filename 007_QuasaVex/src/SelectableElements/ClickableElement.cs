using System.Collections;
using System.Drawing;
using System.Xml;
using Elements;
using LayoutModel;
using SelectableElements;
using QuasaVex.TextMarkup;

namespace SelectableElements
{
	/// <summary>
	/// A link (&lt;a href="..."&gt;): the text up to its closing tag is drawn in the link colours
	/// and can be clicked.
	/// </summary>
	internal class ClickableElement : SelectableItem
	{
		public static HyperlinkStyle NormalStyle = new HyperlinkStyle(Color.Blue, eHyperlinkUnderlineStyle.SolidLine);
		public static HyperlinkStyle MouseOverStyle = new HyperlinkStyle(Color.Red, eHyperlinkUnderlineStyle.SolidLine);

		public string HRef = "";
		public string Name = "";
		private Color m_OldColor;
		private bool m_OldUnderline;

		public override void ReadAttributes(XmlTextReader reader)
		{
			for (int i = 0; i < reader.AttributeCount; i++)
			{
				reader.MoveToAttribute(i);
				if (reader.Name.ToLower() == "href")
					HRef = reader.Value;
				else if (reader.Name.ToLower() == "name")
					Name = reader.Value;
			}
		}

		public override void ArrangeInSize(Size availableSize, RenderContext d)
		{
			Bounds = Rectangle.Empty;
		}

		public override void UpdateLayout(RenderContext d)
		{
			HyperlinkStyle style = IsMouseOver ? MouseOverStyle : NormalStyle;
			m_OldColor = d.CurrentForeColor;
			m_OldUnderline = d.Underline;
			if (!style.TextColor.IsEmpty)
				d.CurrentForeColor = style.TextColor;
			d.Underline = style.UnderlineStyle != eHyperlinkUnderlineStyle.None;
		}

		/// <summary>
		/// At the closing tag the link text has been placed: the link covers it where it was drawn.
		/// </summary>
		public override void TransferFont(RenderContext d)
		{
			d.CurrentForeColor = m_OldColor;
			d.Underline = m_OldUnderline;
			ArrayList parts = new ArrayList();
			bool inside = false;
			foreach (ElementBase e in Parent.Elements)
			{
				if (e == this)
					inside = true;
				else if (e is EndElement && ((EndElement)e).StartElement == this)
					break;
				else if (inside && !e.Bounds.IsEmpty)
				{
					Rectangle r = e.Bounds;
					r.Offset(d.Offset);
					parts.Add(r);
				}
			}
			SetParts((Rectangle[])parts.ToArray(typeof(Rectangle)));
		}
	}
}
