using System.Drawing;

namespace QuasaVex.AdvTree.Display
{
	/// <summary>
	/// Paints a tree's nodes.
	/// </summary>
	internal abstract class NodeDisplay
	{
		protected AdvTree m_Tree;

		protected NodeDisplay(AdvTree tree)
		{
			m_Tree = tree;
		}

		public abstract void Paint(Graphics g, Rectangle clipRectangle);
	}
}
