using System.Runtime.CompilerServices;
using ThemeStates;

namespace ComboBoxStates
{
	/// <summary>
	/// Holds a single state value of 0 for use with the radio button renderer.
	/// </summary>
	internal class ComboBoxState : ThemeElement
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ComboBoxState(int b) : base(b)
		{
		}

		public static ComboBoxState Normal;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ComboBoxState()
		{
			Normal = new ComboBoxState(0);
		}
	}
}
