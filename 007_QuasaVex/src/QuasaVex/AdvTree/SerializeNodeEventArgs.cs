using System;
using System.Xml;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The node being serialized, the element that holds it and the element for custom data.
	/// </summary>
	public class SerializeNodeEventArgs : EventArgs
	{
		public Node Node;
		public XmlElement ItemXmlElement;
		public XmlElement CustomXmlElement;

		public SerializeNodeEventArgs(Node node, XmlElement itemXmlElement, XmlElement customXmlElement)
		{
			Node = node;
			ItemXmlElement = itemXmlElement;
			CustomXmlElement = customXmlElement;
		}
	}
}
