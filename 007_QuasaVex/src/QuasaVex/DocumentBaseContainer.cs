using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// A part of the document area: a bar or a group of further parts.
	/// </summary>
	public abstract class DocumentBaseContainer
	{
		private Rectangle m_LayoutBounds;
		public Size Size = Size.Empty;
		public object Parent;

		public Rectangle LayoutBounds
		{
			get { return m_LayoutBounds; }
		}

		public virtual bool Visible
		{
			get { return true; }
		}

		/// <summary>
		/// Places the part in the given bounds.
		/// </summary>
		public virtual void Layout(Rectangle bounds)
		{
			m_LayoutBounds = bounds;
		}

		public void DoAnimationLayout(Rectangle bounds)
		{
			Layout(bounds);
		}
	}
}
