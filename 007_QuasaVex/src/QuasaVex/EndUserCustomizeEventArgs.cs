using System;

namespace QuasaVex
{
	/// <summary>
	/// Handles EndUserCustomize.
	/// </summary>
	public delegate void EndUserCustomizeEventHandler(object sender, EndUserCustomizeEventArgs e);

	/// <summary>
	/// Data of EndUserCustomize: what the user changed.
	/// </summary>
	public class EndUserCustomizeEventArgs : EventArgs
	{
		public readonly eEndUserCustomizeAction Action;

		public EndUserCustomizeEventArgs(eEndUserCustomizeAction action)
		{
			Action = action;
		}
	}
}
