using System.Windows.Forms.Design;

namespace QuasaVex.Design
{
	/// <summary>
	/// Designer of the TabStrip: the strip is sized by its tabs, so only its width can be dragged.
	/// </summary>
	public class TabStripDesigner : ControlDesigner
	{
		public override SelectionRules SelectionRules
		{
			get { return base.SelectionRules & ~(SelectionRules.TopSizeable | SelectionRules.BottomSizeable); }
		}
	}
}
