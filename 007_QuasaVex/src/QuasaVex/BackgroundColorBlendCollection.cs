using System.Drawing.Drawing2D;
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

		/// <summary>
		/// None without blends; Interpolated when the positions are fractions (0 to 1) of the
		/// length; Segmented when they are pixel offsets, taken in pairs.
		/// </summary>
		internal BlendMode GetBlendMode()
		{
			if (Count == 0)
				return BlendMode.None;
			foreach (BackgroundColorBlend blend in this)
			{
				if (blend.Position > 1)
					return BlendMode.Segmented;
			}
			return BlendMode.Interpolated;
		}

		/// <summary>
		/// The blends as an interpolated colour blend.
		/// </summary>
		public ColorBlend GetColorBlend()
		{
			ColorBlend blend = new ColorBlend(Count);
			for (int i = 0; i < Count; i++)
			{
				blend.Colors[i] = this[i].Color;
				blend.Positions[i] = this[i].Position;
			}
			return blend;
		}
	}
}
