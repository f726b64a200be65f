using System;

namespace QuasaVex
{
	/// <summary>
	/// Data of LocalizeString: the key of a text; a handler sets LocalizedValue and Handled.
	/// </summary>
	public class LocalizeEventArgs : EventArgs
	{
		public string Key;
		public string LocalizedValue;
		public bool Handled;
	}
}
