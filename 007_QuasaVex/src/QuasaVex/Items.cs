using System.Collections;

namespace QuasaVex
{
	/// <summary>
	/// The items the customize dialog offers, by name.
	/// </summary>
	public class Items : DictionaryBase
	{
		private DotNetBarManager m_Owner;

		public Items(DotNetBarManager owner)
		{
			m_Owner = owner;
		}

		public void Add(BaseItem item)
		{
			Dictionary.Add(item.Name, item);
		}

		public bool Contains(string name)
		{
			return Dictionary.Contains(name);
		}

		public BaseItem this[string name]
		{
			get { return (BaseItem)Dictionary[name]; }
		}
	}
}
