namespace QuasaVex
{
	/// <summary>
	/// A coming change of selection; setting Cancel keeps the old tab selected.
	/// </summary>
	public class TabStripTabChangingEventArgs : TabStripTabChangedEventArgs
	{
		public bool Cancel = false;

		public TabStripTabChangingEventArgs(TabItem oldTab, TabItem newTab) : base(oldTab, newTab)
		{
		}
	}
}
