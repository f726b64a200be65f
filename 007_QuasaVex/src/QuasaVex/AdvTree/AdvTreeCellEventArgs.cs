/*
 * Event data pairing a tree action with the cell it concerns; handlers can reassign both public
 * fields.
 */
using System;

namespace QuasaVex.AdvTree
{
	public class AdvTreeCellEventArgs:EventArgs
	{
		public eTreeAction Action;
		public Cell Cell;
		public AdvTreeCellEventArgs(eTreeAction action, Cell cell)
		{
			Action=eTreeAction.Code;
			this.Cell=null;
			Action=action;
			this.Cell=cell;
		}
	}
}
