using System.Collections;
using System.Collections.Generic;

namespace QuasaVex
{
	/// <summary>
	/// The stops of a background blend, in ascending position. Two stops at the same position give
	/// a hard edge instead of a fade.
	/// </summary>
	public class BackgroundColorBlendCollection : IEnumerable<BackgroundColorBlend>
	{
		private List<BackgroundColorBlend> m_Items = new List<BackgroundColorBlend>();

		public int Count
		{
			get { return m_Items.Count; }
		}

		public BackgroundColorBlend this[int index]
		{
			get { return m_Items[index]; }
		}

		public void Add(BackgroundColorBlend blend)
		{
			m_Items.Add(blend);
		}

		public void AddRange(BackgroundColorBlend[] blends)
		{
			m_Items.AddRange(blends);
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>Adds the stops of another collection after the ones already here.</summary>
		public void CopyFrom(BackgroundColorBlendCollection blends)
		{
			m_Items.AddRange(blends.m_Items);
		}

		public IEnumerator<BackgroundColorBlend> GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}
	}
}
