using System;

namespace QuasaVex
{
	/// <summary>
	/// An owner that raises the events of its items.
	/// </summary>
	public interface IOwnerItemEvents
	{
		void InvokeItemClick(BaseItem objItem);
		void InvokeItemTextChanged(BaseItem item, EventArgs e);
		void InvokeExpandedChange(BaseItem item, EventArgs e);
	}
}
