using System.ComponentModel;

namespace QuasaVex
{
	/// <summary>
	/// A titled group of the items of a gallery.
	/// </summary>
	[ToolboxItem(false)]
	public class GalleryGroup : Component
	{
		private string m_Name = "";
		private string m_Text = "";

		/// <summary>
		/// Name of the group; at design time the name the host gave the component.
		/// </summary>
		public string Name
		{
			get { return Site != null ? Site.Name : m_Name; }
			set { m_Name = value; }
		}

		/// <summary>
		/// Caption shown above the group's items.
		/// </summary>
		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
	}
}
