using System;
using System.Windows.Forms;

namespace QuasaVex.Editors
{
	/// <summary>
	/// Integer input box with optional up/down buttons; the value, typed or set, is held to
	/// MinValue..MaxValue.
	/// </summary>
	public class IntegerInput : NumericUpDown
	{
		private bool m_AllowEmptyState = true;
		private bool m_ShowUpDown = true;

		/// <summary>
		/// Smallest value the input takes.
		/// </summary>
		public int MinValue
		{
			get { return (int)Minimum; }
			set { Minimum = value; }
		}

		/// <summary>
		/// Largest value the input takes.
		/// </summary>
		public int MaxValue
		{
			get { return (int)Maximum; }
			set { Maximum = value; }
		}

		/// <summary>
		/// The value; one outside the range is held to the nearest limit.
		/// </summary>
		public new int Value
		{
			get { return (int)base.Value; }
			set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
		}

		/// <summary>
		/// Whether the up/down buttons are shown.
		/// </summary>
		public bool ShowUpDown
		{
			get { return m_ShowUpDown; }
			set
			{
				m_ShowUpDown = value;
				foreach (Control c in Controls)
					if (!(c is TextBoxBase)) c.Visible = value;
			}
		}

		/// <summary>
		/// Whether the input may be left without a value. The box always shows a number, so it is
		/// kept only for the owner.
		/// </summary>
		public bool AllowEmptyState
		{
			get { return m_AllowEmptyState; }
			set { m_AllowEmptyState = value; }
		}
	}
}
