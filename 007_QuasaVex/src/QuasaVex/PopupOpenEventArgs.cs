using System;

namespace QuasaVex
{
	/// <summary>
	/// Data of PopupOpen: Cancel keeps the popup closed.
	/// </summary>
	public class PopupOpenEventArgs : EventArgs
	{
		public bool Cancel;
	}
}
