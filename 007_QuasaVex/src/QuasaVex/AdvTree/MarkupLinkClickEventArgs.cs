using System;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The name and address of the markup link that was clicked.
	/// </summary>
	public class MarkupLinkClickEventArgs : EventArgs
	{
		public string Name;
		public string HRef;

		public MarkupLinkClickEventArgs(string name, string href)
		{
			Name = name;
			HRef = href;
		}
	}
}
