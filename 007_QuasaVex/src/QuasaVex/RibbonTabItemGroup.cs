using System.ComponentModel;

namespace QuasaVex
{
	/// <summary>
	/// A group of contextual ribbon tabs with a coloured, titled header.
	/// </summary>
	public class RibbonTabItemGroup : Component
	{
		private eRibbonTabGroupColor m_Color = eRibbonTabGroupColor.Default;
		private string m_CustomColorName = "";
		private string m_GroupTitle = "";
		private ElementStyle m_Style = new ElementStyle();

		public eRibbonTabGroupColor Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public string CustomColorName
		{
			get { return m_CustomColorName; }
			set { m_CustomColorName = value == null ? "" : value; }
		}

		public string GroupTitle
		{
			get { return m_GroupTitle; }
			set { m_GroupTitle = value == null ? "" : value; }
		}

		public ElementStyle Style
		{
			get { return m_Style; }
		}
	}
}
