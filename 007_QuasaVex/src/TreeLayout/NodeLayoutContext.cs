using System.Drawing;
using QuasaVex;
using QuasaVex.AdvTree;

namespace TreeLayout
{
	/// <summary>
	/// What a layout step of the tree needs: the node whose child columns are laid out (null for
	/// the tree's columns), the columns, the styles they name and the default font.
	/// </summary>
	internal class NodeLayoutContext
	{
		public Node ContextNode = null;
		public ColumnHeaderCollection TreeColumns = null;
		/// <summary>Style of the column headers that name no style; its height is set.</summary>
		public ElementStyle ColumnHeaderStyle = null;
		public ElementStyleCollection Styles = null;
		/// <summary>Font that styles without a font of their own are measured with.</summary>
		public Font StyleRenderer = null;
	}
}
