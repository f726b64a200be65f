/*
 * Hands background renderers the Graphics to paint with and the tree being drawn, as public
 * fields.
 */
namespace QuasaVex.AdvTree.Display
{
	public class TreeBackgroundRendererEventArgs
	{
		public System.Drawing.Graphics Graphics;
		public AdvTree AdvTree;
		public TreeBackgroundRendererEventArgs(System.Drawing.Graphics g, AdvTree tree)
		{
			Graphics=null;
			this.AdvTree=null;
			Graphics=g;
			this.AdvTree=tree;
		}
	}
}
