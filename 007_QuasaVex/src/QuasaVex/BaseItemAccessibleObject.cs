using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// What accessibility clients see of an item: its text, role, state and screen bounds.
	/// </summary>
	public class BaseItemAccessibleObject : AccessibleObject
	{
		private BaseItem m_Owner;

		public BaseItemAccessibleObject(BaseItem owner)
		{
			m_Owner = owner;
		}

		public override string Name
		{
			get { return m_Owner.Text; }
			set { m_Owner.Text = value; }
		}

		public override string Description
		{
			get { return m_Owner.Description; }
		}

		public override AccessibleRole Role
		{
			get { return m_Owner is ButtonItem ? AccessibleRole.PushButton : AccessibleRole.MenuItem; }
		}

		public override AccessibleStates State
		{
			get
			{
				AccessibleStates state = AccessibleStates.None;
				if (!m_Owner.Enabled)
					state |= AccessibleStates.Unavailable;
				if (!m_Owner.Visible)
					state |= AccessibleStates.Invisible;
				return state;
			}
		}

		public override Rectangle Bounds
		{
			get
			{
				Control c = m_Owner.ContainerControl as Control;
				if (c == null)
					return m_Owner.DisplayRectangle;
				return c.RectangleToScreen(m_Owner.DisplayRectangle);
			}
		}
	}
}
