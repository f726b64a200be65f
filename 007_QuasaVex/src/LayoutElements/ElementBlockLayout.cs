using System.Drawing;
using Elements;
using LayoutModel;
using QuasaVex.ContentManager;

namespace LayoutElements
{
	/// <summary>
	/// Measures markup elements for the layout manager with the render context it was given.
	/// </summary>
	internal class ElementBlockLayout : IBlockLayout
	{
		private RenderContext m_Context;

		/// <summary>
		/// Sets the render context the elements are measured with.
		/// </summary>
		public void SetContext(RenderContext context)
		{
			m_Context = context;
		}

		public Rectangle Layout(IBlock block, Size availableSize)
		{
			ElementBase element = (ElementBase)block;
			element.Measure(availableSize, m_Context);
			return element.Bounds;
		}
	}
}
