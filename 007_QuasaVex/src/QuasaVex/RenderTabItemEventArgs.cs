using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// A tab about to be painted or just painted. Setting Cancel before painting skips the
	/// default painting of the tab.
	/// </summary>
	public class RenderTabItemEventArgs : EventArgs
	{
		public readonly TabItem TabItem;
		public readonly Graphics Graphics;
		private bool m_Cancel = false;

		public RenderTabItemEventArgs(TabItem tab, Graphics g)
		{
			TabItem = tab;
			Graphics = g;
		}

		public bool Cancel
		{
			get { return m_Cancel; }
			set { m_Cancel = value; }
		}
	}
}
