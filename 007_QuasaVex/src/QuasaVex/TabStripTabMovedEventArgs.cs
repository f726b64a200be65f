using System;

namespace QuasaVex
{
	/// <summary>
	/// A tab and the positions it moved between.
	/// </summary>
	public class TabStripTabMovedEventArgs : EventArgs
	{
		public readonly TabItem Tab;
		public readonly int OldIndex;
		public readonly int NewIndex;

		public TabStripTabMovedEventArgs(TabItem tab, int oldIndex, int newIndex)
		{
			Tab = tab;
			OldIndex = oldIndex;
			NewIndex = newIndex;
		}
	}
}
