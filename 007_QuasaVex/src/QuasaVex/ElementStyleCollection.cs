using System.Collections;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// Styles a control keeps and finds by their Name.
	/// </summary>
	public class ElementStyleCollection : CollectionBase
	{
		internal Control m_Owner = null;

		public ElementStyle this[int index]
		{
			get { return (ElementStyle)List[index]; }
		}

		/// <summary>
		/// The style with the name, or null.
		/// </summary>
		public ElementStyle this[string name]
		{
			get
			{
				foreach (ElementStyle style in List)
				{
					if (style.Name == name)
						return style;
				}
				return null;
			}
		}

		public int Add(ElementStyle style)
		{
			return List.Add(style);
		}
	}
}
