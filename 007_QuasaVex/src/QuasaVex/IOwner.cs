using System;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The owner of items: a bar or a DotNetBarManager. Items call it to find the focused and
	/// expanded item, the form, the images and the shortcuts.
	/// </summary>
	public interface IOwner
	{
		void SetExpandedItem(BaseItem objItem);
		BaseItem GetExpandedItem();
		void SetFocusItem(BaseItem objFocusItem);
		BaseItem GetFocusItem();
		bool DesignMode { get; }
		void DesignTimeContextMenu(BaseItem objItem);
		void RemoveShortcutsFromItem(BaseItem objItem);
		void AddShortcutsFromItem(BaseItem objItem);
		Form ParentForm { get; set; }
		Form ActiveMdiChild { get; }
		MdiClient GetMdiClient(Form MdiForm);
		void Customize();
		ImageList Images { get; set; }
		void InvokeResetDefinition(BaseItem item, EventArgs e);
		bool ShowResetButton { get; set; }
		void InvokeUserCustomize(object sender, EventArgs e);
		void InvokeEndUserCustomize(object sender, EndUserCustomizeEventArgs e);
		bool ShowShortcutKeysInToolTips { get; set; }
		void StartItemDrag(BaseItem item);
		BaseItem DragItem { get; }
		bool DragInProgress { get; }
		void OnApplicationActivate();
		void OnApplicationDeactivate();
		void OnParentPositionChanging();
	}
}
