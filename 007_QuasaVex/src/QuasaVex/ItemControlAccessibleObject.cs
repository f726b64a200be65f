/*
 * Wraps an ItemControl for accessibility, forwarding name, description and role to the control's
 * own accessibility properties. Each sub item of the control's base item container is exposed as a
 * child. Most members first check that the owner is non-null and not disposed, and otherwise fall
 * back to an empty string, None, null or zero. NotifyItemEvent maps an item to its position in the
 * container and raises the control's accessibility event for that index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace QuasaVex
{
	public class ItemControlAccessibleObject : Control.ControlAccessibleObject
	{
		private ItemControl obUnderlyingValue;

		public ItemControlAccessibleObject(ItemControl owner)
			: base(owner)
		{
			this.obUnderlyingValue=null;
			this.obUnderlyingValue=owner;
		}

		/// <summary>
		/// Gives subclasses the owner typed as ItemControl.
		/// </summary>
		protected ItemControl Owner
		{
			get
			{
				return this.obUnderlyingValue;
			}
		}

		internal void NotifyItemEvent(BaseItem item, AccessibleEvents e)
		{
			// The event index is the item's position in SubItems; for example, the third sub item
			// gives 2. An item that is not in the container gives -1, and nothing is raised.
			int iItemIndex=this.obUnderlyingValue.GetBaseItemContainer().SubItems.IndexOf(item);
			if(iItemIndex>=0)
			{
				if(this.obUnderlyingValue!=null && !this.obUnderlyingValue.IsDisposed)
					this.obUnderlyingValue.NotifyAccessibilityEvent(e, iItemIndex);
			}
		}

		public override string Name
		{
			get
			{
				if(this.obUnderlyingValue!=null && !this.obUnderlyingValue.IsDisposed)
				{
					return this.obUnderlyingValue.AccessibleName;
				}
				return "";
			}
			set
			{
				if(this.obUnderlyingValue!=null && !this.obUnderlyingValue.IsDisposed)
				{
					this.obUnderlyingValue.AccessibleName=value;
				}
			}
		}
		public override string Description
		{
			get
			{
				if(this.obUnderlyingValue!=null && !this.obUnderlyingValue.IsDisposed)
				{
					return this.obUnderlyingValue.AccessibleDescription;
				}
				return "";
			}
		}
		public override AccessibleRole Role
		{
			get
			{
				if(this.obUnderlyingValue!=null && !this.obUnderlyingValue.IsDisposed)
				{
					return this.obUnderlyingValue.AccessibleRole;
				}
				return AccessibleRole.None;
			}
		}

		public override AccessibleObject Parent
		{
			get
			{
				if(this.obUnderlyingValue!=null && !this.obUnderlyingValue.IsDisposed)
				{
					// The parent control's accessibility object becomes this object's accessible
					// parent.
					return this.obUnderlyingValue.Parent.AccessibilityObject;
				}
				return null;
			}
		}

		public override Rectangle Bounds 
		{
			get
			{
				if(this.obUnderlyingValue!=null && !this.obUnderlyingValue.IsDisposed && (this.obUnderlyingValue.Parent!=null))
				{
					// The control's Bounds are in its parent's client coordinates, so the parent
					// converts them to screen coordinates.
					return this.obUnderlyingValue.Parent.RectangleToScreen(this.obUnderlyingValue.Bounds);
				}
				return Rectangle.Empty;
			}
		}

		public override int GetChildCount()
		{
			if(this.obUnderlyingValue!=null && !this.obUnderlyingValue.IsDisposed && this.obUnderlyingValue.GetBaseItemContainer()!=null)
			{
				// The child count equals the number of sub items, and it is zero when there is no
				// container.
				return this.obUnderlyingValue.GetBaseItemContainer().SubItems.Count;
			}
			return 0;
		}

		public override AccessibleObject GetChild(int iIndex)
		{
			if(this.obUnderlyingValue!=null && !this.obUnderlyingValue.IsDisposed && this.obUnderlyingValue.GetBaseItemContainer()!=null)
			{
				// The index maps directly to a SubItems position, and each item supplies its own
				// accessible object.
				return this.obUnderlyingValue.GetBaseItemContainer().SubItems[iIndex].AccessibleObject;
			}
			return null;
		}

		public override AccessibleStates State
		{
			get
			{
				if(this.obUnderlyingValue==null || this.obUnderlyingValue.IsDisposed)
				{
					return AccessibleStates.None;
				}
				// A live control also reports None, because no state flags are added.
				AccessibleStates dw = AccessibleStates.None;
				return dw;
			}
		}
	}
}
