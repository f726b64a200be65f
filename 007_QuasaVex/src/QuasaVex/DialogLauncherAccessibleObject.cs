/*
 * Exposes the dialog launcher button of a RibbonBar to accessibility clients as a push button with
 * no children. The constructor subscribes to the bar's launcher mouse enter and leave events,
 * which toggle a hot flag that State and GetSelected read. Name, bounds and the default action all
 * come from the owning bar, and bounds are converted from the bar's client coordinates to screen
 * coordinates.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace QuasaVex
{
	public class DialogLauncherAccessibleObject : AccessibleObject
	{
		private RibbonBar obUnderlyingValue;
		/// <summary>
		/// Set on launcher mouse enter and cleared on leave. It starts false, so a new object
		/// reports the launcher as focusable rather than focused until the next enter event.
		/// </summary>
		private bool m_hot=false;

		public DialogLauncherAccessibleObject(RibbonBar owner)
			: base()
		{
			this.obUnderlyingValue=null;
			this.obUnderlyingValue=owner;
			// Through these handlers the bar keeps a reference to this object for as long as the
			// subscriptions last.
			this.obUnderlyingValue.DialogLauncherMouseEnter += new EventHandler(OnLauncherEnter);
			this.obUnderlyingValue.DialogLauncherMouseLeave += new EventHandler(OnLauncherLeave);
		}

		void OnLauncherEnter(object sender, EventArgs e)
		{
			this.m_hot=true;
		}

		void OnLauncherLeave(object sender, EventArgs e)
		{
			this.m_hot=false;
		}

		#region Properties
		public override string Name
		{
			get
			{
				// The fallback order is: the explicit launcher accessible name, then the bar text
				// with ampersands removed, then empty. For example, an empty launcher name and
				// text "&Font" give "Font".
				if(this.obUnderlyingValue == null)
				{
					return "";
				}
				else if(this.obUnderlyingValue.DialogLauncherAccessibleName!="") 
				{
					return this.obUnderlyingValue.DialogLauncherAccessibleName;
				}
				else if(this.obUnderlyingValue.Text != null)
				{
					return this.obUnderlyingValue.Text.Replace("&","");
				}
				return "";
			}
			set
			{
				this.obUnderlyingValue.DialogLauncherAccessibleName=value;
			}
		}
		public override string Description
		{
			get
			{
				// Ampersands are not stripped here, unlike in Name, so text "Font" gives "Font
				// Dialog Launcher".
				string sRetVal=this.obUnderlyingValue.Text+" Dialog Launcher";
				return sRetVal;
			}
		}
		public override AccessibleRole Role
		{
			get
			{
				if (this.obUnderlyingValue == null || !this.obUnderlyingValue.IsAccessible)
					return AccessibleRole.None;
				return AccessibleRole.PushButton;
			}
		}

		public override AccessibleStates State
		{
			get
			{ 
				// A missing owner, an inaccessible bar, or a visible but disabled bar gives
				// Unavailable. A hidden bar reports only Invisible, and its enabled state is not
				// checked.
				if (this.obUnderlyingValue == null) 
					return AccessibleStates.Unavailable;
				AccessibleStates dw = AccessibleStates.None;
				if (!this.obUnderlyingValue.IsAccessible)
					return AccessibleStates.Unavailable;
				if (!this.obUnderlyingValue.Visible)
				{
					dw |= AccessibleStates.Invisible;
				}
				else
				{
					if(!this.obUnderlyingValue.Enabled)
					{
						return AccessibleStates.Unavailable;
					}
					dw|=AccessibleStates.HasPopup;
					// A visible, enabled launcher always carries HasPopup. It is Focused and
					// HotTracked while the pointer is over it, and Focusable otherwise.
					if(this.m_hot)
						dw |= AccessibleStates.Focused | AccessibleStates.HotTracked;
					else
						dw |= AccessibleStates.Focusable;
				}
				return dw;
			}
		}

		public override AccessibleObject Parent
		{
			get
			{
				if(this.obUnderlyingValue == null)
					return null;
				return this.obUnderlyingValue.AccessibilityObject;
			}
		}

		public override Rectangle Bounds
		{
			get
			{
				if(this.obUnderlyingValue == null)
					return Rectangle.Empty;
				// The launcher bounds are in the bar's client coordinates, so the bar converts
				// them to screen coordinates.
				return this.obUnderlyingValue.RectangleToScreen(this.obUnderlyingValue.GetDialogLauncherBounds());
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// The launcher is a leaf, so it has no children and GetChild returns null.
		/// </summary>
		public override int GetChildCount()
		{
			int cc=0;
			return cc;
		}

		public override AccessibleObject GetChild(int iIndex)
		{
			AccessibleObject ao=null;
			return ao;
		}

		public override string DefaultAction
		{
			get
			{
				string s = "Click";
				return (s);
			}
		}
		public override void DoDefaultAction()
		{
			if(this.obUnderlyingValue==null)
				return;
			// The bar's launch routine runs before the base default action.
			this.obUnderlyingValue.DoLaunchDialog();
			base.DoDefaultAction();
		}

		public override string KeyboardShortcut
		{
			get
			{
				string s="";
				return s;
			}
		}

		public override AccessibleObject GetSelected()
		{
			if(this.obUnderlyingValue==null)
				return base.GetSelected();
			// The launcher counts as selected only while it is hot.
			if(this.m_hot)
				return this;
			return base.GetSelected();
		}

		public override AccessibleObject HitTest(int x, int y)
		{
			if(this.obUnderlyingValue==null)
				return base.HitTest(x, y);
			Point location=new Point(x,y);
			// HitTest receives screen coordinates. They are converted to the bar's client space so
			// they can be compared with the launcher bounds.
			Point clientSpaceMouseLocation=this.obUnderlyingValue.PointToClient(location);
			if (this.obUnderlyingValue.GetDialogLauncherBounds().Contains(clientSpaceMouseLocation))
				return this;
			return base.HitTest(x, y);
		}
		public override AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			AccessibleObject a=base.Navigate(navdir);
			return a;
		}
		#endregion
	}
}
