using System;
using System.Xml;

namespace QuasaVex
{
	/// <summary>
	/// Data of the SerializeItem event: the item, its XML element and the element handlers write
	/// their own data to.
	/// </summary>
	public class SerializeItemEventArgs : EventArgs
	{
		public readonly BaseItem Item;
		public readonly XmlElement ItemXmlElement;
		public readonly XmlElement CustomXmlElement;

		public SerializeItemEventArgs(BaseItem item, XmlElement itemXmlElement, XmlElement customXmlElement)
		{
			Item = item;
			ItemXmlElement = itemXmlElement;
			CustomXmlElement = customXmlElement;
		}
	}
}
