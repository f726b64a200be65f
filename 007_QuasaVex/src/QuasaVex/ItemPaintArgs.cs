using System.Drawing;
using System.Windows.Forms;
using QuasaVex.Rendering;

namespace QuasaVex
{
	/// <summary>
	/// What an item needs to paint itself: the graphics, the hosting control, the colours and
	/// where the item is shown.
	/// </summary>
	public class ItemPaintArgs
	{
		public Graphics Graphics;
		public Control ContainerControl;
		public Rectangle ClipRectangle = Rectangle.Empty;
		public ColorScheme Colors;
		public eTextFormat ButtonStringFormat = eTextFormat.SingleLine | eTextFormat.VerticalCenter;
		public bool RightToLeft;
		public bool IsOnMenu;
		public bool IsOnMenuBar;
		public bool IsOnPopupBar;
		public bool IsOnRibbonBar;
		public bool IsOnNavigationBar;
		public bool GlassEnabled;
		public bool SuppressGlassText;
		public bool CachedPaint;
		public bool ControlExpanded;
		public bool OuterBorder;
		public readonly object Owner;
		private BaseRenderer m_Renderer;

		public ItemPaintArgs(object owner, Control control, Graphics g, ColorScheme colors)
		{
			Owner = owner;
			ContainerControl = control;
			Graphics = g;
			Colors = colors;
			if (control != null)
				RightToLeft = control.RightToLeft == System.Windows.Forms.RightToLeft.Yes;
		}

		/// <summary>
		/// The renderer the items paint through; null paints them with the defaults.
		/// </summary>
		internal BaseRenderer GetRenderer()
		{
			return m_Renderer;
		}

		/// <summary>
		/// Sets the renderer the items paint through.
		/// </summary>
		internal void SetRenderer(BaseRenderer renderer)
		{
			m_Renderer = renderer;
		}
	}
}
