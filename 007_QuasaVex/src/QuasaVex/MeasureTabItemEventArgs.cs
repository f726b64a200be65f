using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// A tab being measured; the size a handler leaves in Size is the tab's size.
	/// </summary>
	public class MeasureTabItemEventArgs : EventArgs
	{
		public readonly TabItem TabItem;
		private Size m_Size;

		public MeasureTabItemEventArgs(TabItem tab, Size size)
		{
			TabItem = tab;
			m_Size = size;
		}

		public Size Size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}
	}
}
