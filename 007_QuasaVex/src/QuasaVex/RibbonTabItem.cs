using System;

namespace QuasaVex
{
	/// <summary>
	/// A ribbon tab. When the tabs do not fit, RibbonTabContainer shrinks them and they switch to
	/// their reduced look, which draws a separator on the right.
	/// </summary>
	public class RibbonTabItem : ButtonItem
	{
		private bool m_ReducedSize;

		public void SetReducedSize(bool reduced)
		{
			m_ReducedSize = reduced;
		}

		/// <summary>Key of the tab's colour table.</summary>
		internal string GetTabColorTableKey()
		{
			if (CustomColorName != "")
				return CustomColorName;
			return Enum.GetName(typeof(eRibbonTabColor), eRibbonTabColor.Default);
		}

		/// <summary>Whether an idle tab paints with the Default colours.</summary>
		internal bool UseDefaultColors()
		{
			return false;
		}

		/// <summary>Whether the tab draws a separator on its right.</summary>
		internal bool GetReducedSize()
		{
			return m_ReducedSize;
		}
	}
}
