using System;

namespace QuasaVex.Editors
{
	/// <summary>
	/// Integer value held to the range MinValue..MaxValue, the input part that editors such as the
	/// date-time inputs build on.
	/// </summary>
	public class VisualIntegerInput
	{
		private int m_MinValue = int.MinValue;
		private int m_MaxValue = int.MaxValue;
		private int m_Value;

		/// <summary>
		/// Smallest value the input takes.
		/// </summary>
		public int MinValue
		{
			get { return m_MinValue; }
			set { m_MinValue = value; Value = m_Value; }
		}

		/// <summary>
		/// Largest value the input takes.
		/// </summary>
		public int MaxValue
		{
			get { return m_MaxValue; }
			set { m_MaxValue = value; Value = m_Value; }
		}

		/// <summary>
		/// The value; one outside the range is held to the nearest limit.
		/// </summary>
		public int Value
		{
			get { return m_Value; }
			set { m_Value = Math.Max(m_MinValue, Math.Min(m_MaxValue, value)); }
		}
	}
}
