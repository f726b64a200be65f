using System;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// Data of AutoHideDisplay: where an auto-hidden bar slides in; handlers may change it.
	/// </summary>
	public class AutoHideDisplayEventArgs : EventArgs
	{
		public Rectangle DisplayRectangle;

		public AutoHideDisplayEventArgs(Rectangle displayRectangle)
		{
			DisplayRectangle = displayRectangle;
		}
	}
}
