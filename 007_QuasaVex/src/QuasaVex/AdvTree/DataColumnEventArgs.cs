using System;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// A column created for a data member.
	/// </summary>
	public class DataColumnEventArgs : EventArgs
	{
		public ColumnHeader ColumnHeader;

		public DataColumnEventArgs(ColumnHeader columnHeader)
		{
			ColumnHeader = columnHeader;
		}
	}
}
