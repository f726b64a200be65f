using System;
using System.Collections.Generic;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// A list of colour tables that can also be read by table name. Reading a name that no table
	/// has gives null, so callers can fall back to a default table.
	/// </summary>
	public class Office2007ColorTableCollection<T> where T : class
	{
		private List<T> m_Items = new List<T>();
		private Converter<T, string> m_GetName;

		public Office2007ColorTableCollection(Converter<T, string> getName)
		{
			m_GetName = getName;
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		public T this[int index]
		{
			get { return m_Items[index]; }
		}

		/// <summary>Gives the first table with the given name, or null.</summary>
		public T this[string name]
		{
			get { return m_Items.Find(delegate(T item) { return m_GetName(item) == name; }); }
		}

		public void Add(T table)
		{
			m_Items.Add(table);
		}

		public void Clear()
		{
			m_Items.Clear();
		}
	}
}
