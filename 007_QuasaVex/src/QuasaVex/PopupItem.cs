using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// An item that can open its sub-items in a popup.
	/// </summary>
	public abstract partial class PopupItem : ImageItem
	{
		private ePopupSide m_PopupSide = ePopupSide.Default;
		private ePopupType m_PopupType = ePopupType.Menu;
		private object m_Owner;

		public ePopupSide PopupSide
		{
			get { return m_PopupSide; }
			set { m_PopupSide = value; }
		}

		public ePopupType PopupType
		{
			get { return m_PopupType; }
			set { m_PopupType = value; }
		}

		public object GetOwner()
		{
			return m_Owner;
		}

		public void SetOwner(object owner)
		{
			m_Owner = owner;
		}
	}
}
