using System;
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
		public DotNetBarManager m_DotNetBarManager;

		/// <summary>
		/// Creates an item of the type an element records (its Type and Assembly attributes), not
		/// yet read from the element.
		/// </summary>
		public BaseItem CreateFromXml(XmlElement xe)
		{
			string assembly = xe.GetAttribute("Assembly");
			Type type = assembly == "" || assembly == typeof(BaseItem).Assembly.GetName().Name
				? typeof(BaseItem).Assembly.GetType(xe.GetAttribute("Type"), true)
				: Type.GetType(xe.GetAttribute("Type") + ", " + assembly, true);
			return (BaseItem)Activator.CreateInstance(type);
		}
	}
}
