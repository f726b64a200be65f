using System.Collections.ObjectModel;

namespace QuasaVex
{
	/// <summary>
	/// The strip of a ribbon that holds its tabs.
	/// </summary>
	public class RibbonStrip : ItemControl
	{
		private Collection<RibbonTabItemGroup> m_TabGroups = new Collection<RibbonTabItemGroup>();

		/// <summary>
		/// The groups of contextual tabs on the strip.
		/// </summary>
		public Collection<RibbonTabItemGroup> TabGroups
		{
			get { return m_TabGroups; }
		}
	}
}
