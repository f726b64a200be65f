using System.Runtime.CompilerServices;
using ThemeStates;

namespace CheckBoxStates
{
	/// <summary>
	/// Holds a single state value of 0, used by the radio button renderer.
	/// </summary>
	internal class CheckBoxState : ThemeElement
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CheckBoxState(int b) : base(b)
		{
		}

		public static CheckBoxState Normal;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CheckBoxState()
		{
			Normal = new CheckBoxState(0);
		}
	}
}
