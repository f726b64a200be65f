using System;

namespace QuasaVex
{
	/// <summary>
	/// Data of BarClosing: Cancel keeps the bar open.
	/// </summary>
	public class BarClosingEventArgs : EventArgs
	{
		public bool Cancel;
	}
}
