using System.Drawing;
using System.Windows.Forms;
using Elements;

namespace SelectableElements
{
	/// <summary>
	/// A markup element that reacts to the mouse: it covers the rectangles of the elements
	/// between its opening and its closing tag.
	/// </summary>
	internal class SelectableItem : ElementBase
	{
		private Rectangle[] m_Parts = new Rectangle[0];
		private bool m_MouseOver;

		public bool IsMouseOver
		{
			get { return m_MouseOver; }
		}

		/// <summary>
		/// Sets the rectangles the item covers, in body coordinates.
		/// </summary>
		public void SetParts(Rectangle[] parts)
		{
			m_Parts = parts;
		}

		public bool HitTest(int x, int y)
		{
			foreach (Rectangle r in m_Parts)
			{
				if (r.Contains(x, y))
					return true;
			}
			return false;
		}

		/// <summary>Mouse leave.</summary>
		public virtual void InternalMouseLeave(Control owner)
		{
			m_MouseOver = false;
			if (owner != null)
				owner.Invalidate();
		}

		/// <summary>Mouse enter.</summary>
		public virtual void InternalMouseEnter(Control owner)
		{
			m_MouseOver = true;
			if (owner != null)
				owner.Invalidate();
		}

		/// <summary>Mouse down.</summary>
		public virtual void InternalMouseDown(Control owner, MouseEventArgs e)
		{
		}

		/// <summary>Mouse up.</summary>
		public virtual void InternalMouseUp(Control owner, MouseEventArgs e)
		{
		}

		/// <summary>Click.</summary>
		public virtual void InternalClick(Control owner)
		{
		}
	}
}
