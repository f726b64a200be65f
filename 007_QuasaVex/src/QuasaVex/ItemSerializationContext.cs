using System.Xml;

namespace QuasaVex
{
	/// <summary>
	/// State shared while items are written to or read from XML: the current element and the
	/// owner whose handlers take part.
	/// </summary>
	public class ItemSerializationContext
	{
		public XmlElement ItemXmlElement;
		public ICustomSerialization Serializer;
		public bool HasSerializeItemHandlers;
		public bool HasDeserializeItemHandlers;
	}
}
