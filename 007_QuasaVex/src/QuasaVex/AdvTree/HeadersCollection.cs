using System.Collections;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The column collections of the tree's nodes that have columns of their own.
	/// </summary>
	public class HeadersCollection : CollectionBase
	{
		public HeadersCollection()
		{
		}

		public ColumnHeaderCollection this[int index]
		{
			get { return (ColumnHeaderCollection)List[index]; }
		}

		public int Add(ColumnHeaderCollection columns)
		{
			return List.Add(columns);
		}
	}
}
