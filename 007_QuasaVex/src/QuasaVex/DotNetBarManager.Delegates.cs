using System;

namespace QuasaVex
{
	public partial class DotNetBarManager
	{
		/// <summary>Handles DockTabChange.</summary>
		public delegate void DockTabChangeEventHandler(object sender, DockTabChangeEventArgs e);

		/// <summary>Handles BarClosing and Bar.Closing.</summary>
		public delegate void BarClosingEventHandler(object sender, BarClosingEventArgs e);

		/// <summary>Handles AutoHideDisplay.</summary>
		public delegate void AutoHideDisplayEventHandler(object sender, AutoHideDisplayEventArgs e);

		/// <summary>Handles PopupOpen.</summary>
		public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);

		/// <summary>Handles LocalizeString.</summary>
		public delegate void LocalizeStringEventHandler(object sender, LocalizeEventArgs e);
	}
}
