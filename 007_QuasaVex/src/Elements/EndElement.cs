using System.Drawing;
using LayoutModel;

namespace Elements
{
	/// <summary>
	/// The closing tag of an element whose content follows it as siblings (&lt;b&gt;, &lt;a&gt;): it
	/// takes no room and undoes, while measuring and rendering, what its opening element changed.
	/// </summary>
	internal class EndElement : ElementBase
	{
		public ElementBase StartElement;

		public EndElement(ElementBase startElement)
		{
			StartElement = startElement;
		}

		public override void ArrangeInSize(Size availableSize, RenderContext d)
		{
			Bounds = Rectangle.Empty;
			StartElement.TransferFontWithSize(availableSize, d);
		}

		public override void ArrangeContent(RenderContext d)
		{
			StartElement.TransferFont(d);
		}
	}
}
