/*
 * Extends ItemControl accessibility for ribbon bars by adding the dialog launcher as an extra last
 * child whenever the owner is a RibbonBar with a visible launcher.
 */
using System.Windows.Forms;

namespace QuasaVex
{
	public class RibbonBarAccessibleObject : ItemControlAccessibleObject
	{
		public RibbonBarAccessibleObject(ItemControl owner)
			:base(owner)
		{
		}

		public override int GetChildCount()
		{
			int cc=base.GetChildCount();
			// For example, four sub items with the launcher visible give five children.
			if(this.Owner is RibbonBar && ((RibbonBar)this.Owner).DialogLauncherVisible)
			{
				cc++;
			}
			return cc;
		}

		public override AccessibleObject GetChild(int iIndex)
		{
			RibbonBar rb=this.Owner as RibbonBar;
			// The launcher takes the last index. With four items, index 4 returns the launcher and
			// indexes 0 to 3 go to the base.
			if(rb!=null && rb.DialogLauncherVisible && iIndex==this.GetChildCount()-1)
			{
				// A new object is built on every call, so its hot flag starts false.
				return new DialogLauncherAccessibleObject(rb);
			}
			return base.GetChild(iIndex);
		}
	}
}
