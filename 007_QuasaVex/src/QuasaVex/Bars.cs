using System.Collections;

namespace QuasaVex
{
	/// <summary>
	/// The bars of a DotNetBarManager. Adding a bar makes the manager its owner and docks it in
	/// the manager's site for the bar's DockSide.
	/// </summary>
	public class Bars : CollectionBase
	{
		private DotNetBarManager m_Owner;

		public Bars(DotNetBarManager owner)
		{
			m_Owner = owner;
		}

		public Bar this[int index]
		{
			get { return (Bar)List[index]; }
		}

		public int Add(Bar bar)
		{
			return List.Add(bar);
		}

		public void Remove(Bar bar)
		{
			List.Remove(bar);
		}

		public bool Contains(Bar bar)
		{
			return List.Contains(bar);
		}

		public int IndexOf(Bar bar)
		{
			return List.IndexOf(bar);
		}

		public void CopyTo(Bar[] array)
		{
			List.CopyTo(array, 0);
		}

		/// <summary>
		/// The bar of the given name, or null.
		/// </summary>
		public Bar this[string name]
		{
			get
			{
				foreach (Bar bar in List)
					if (bar.Name == name)
						return bar;
				return null;
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			m_Owner.OnBarAdded((Bar)value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			m_Owner.OnBarRemoved((Bar)value);
		}
	}
}
