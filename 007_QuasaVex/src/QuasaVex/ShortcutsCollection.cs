using System;
using System.Collections;
using System.Globalization;

namespace QuasaVex
{
	/// <summary>
	/// The shortcuts of an item.
	/// </summary>
	public class ShortcutsCollection : CollectionBase
	{
		private BaseItem m_Parent;

		public ShortcutsCollection(BaseItem parent)
		{
			m_Parent = parent;
		}

		public void Add(eShortcut shortcut)
		{
			List.Add(shortcut);
		}

		public bool Contains(eShortcut shortcut)
		{
			return List.Contains(shortcut);
		}

		public eShortcut this[int index]
		{
			get { return (eShortcut)List[index]; }
		}

		/// <summary>
		/// The shortcuts as their key values joined by the separator; FromString reads it back.
		/// </summary>
		public string ToString(string separator)
		{
			string[] values = new string[Count];
			for (int i = 0; i < Count; i++)
				values[i] = ((int)this[i]).ToString(CultureInfo.InvariantCulture);
			return string.Join(separator, values);
		}

		public void FromString(string text, string separator)
		{
			Clear();
			foreach (string value in text.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries))
				Add((eShortcut)int.Parse(value, CultureInfo.InvariantCulture));
		}
	}
}
