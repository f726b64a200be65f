using System.Drawing;
using ColorItemRendering;

namespace QuasaVex
{
	/// <summary>
	/// A colour swatch of a colour picker.
	/// </summary>
	public class ColorItem : BaseItem
	{
		private Color m_Color = Color.Black;
		private eColorItemBorder m_Border = eColorItemBorder.All;
		private bool m_IsMouseOver;

		public ColorItem()
		{
		}

		public ColorItem(Color color)
		{
			m_Color = color;
		}

		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public eColorItemBorder Border
		{
			get { return m_Border; }
			set { m_Border = value; }
		}

		public bool IsMouseOver
		{
			get { return m_IsMouseOver; }
			set { m_IsMouseOver = value; }
		}

		/// <summary>
		/// The renderer that draws swatches; set by the picker that shows the item.
		/// </summary>
		internal ItemRendererBase Renderer;

		public override void Paint(ItemPaintArgs p)
		{
			if (Renderer != null)
				Renderer.DrawColorItem(new ColorItemRendererEventArgs(p.Graphics, this));
		}
	}
}
