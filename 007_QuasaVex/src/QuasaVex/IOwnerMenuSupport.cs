using System;

namespace QuasaVex
{
	/// <summary>
	/// An owner that shows popup menus: keeps the open popups and raises their events.
	/// </summary>
	public interface IOwnerMenuSupport
	{
		bool PersonalizedAllVisible { get; set; }
		bool ShowFullMenusOnHover { get; set; }
		bool AlwaysShowFullMenus { get; set; }
		void RegisterPopup(PopupItem objPopup);
		void UnregisterPopup(PopupItem objPopup);
		bool RelayMouseHover();
		void ClosePopups();
		void InvokePopupClose(PopupItem item, EventArgs e);
		void InvokePopupContainerLoad(PopupItem item, EventArgs e);
		void InvokePopupContainerUnload(PopupItem item, EventArgs e);
		void InvokePopupOpen(PopupItem item, PopupOpenEventArgs e);
		void InvokePopupShowing(PopupItem item, EventArgs e);
		bool ShowPopupShadow { get; }
		eMenuDropShadow MenuDropShadow { get; set; }
		ePopupAnimation PopupAnimation { get; set; }
		bool AlphaBlendShadow { get; set; }
	}
}
