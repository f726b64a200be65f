using System.Runtime.CompilerServices;
using ThemeParts;

namespace SpinnerStates
{
	/// <summary>
	/// All three members hold 1, so they paint identically.
	/// </summary>
	internal class SpinnerState : ThemePart
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected SpinnerState(int b) : base(b)
		{
		}

		public static SpinnerState Normal;

		public static SpinnerState Hot;

		public static SpinnerState Pressed;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static SpinnerState()
		{
			// Hot and Pressed give no visual change unless they are given separate numbers.
			Normal = new SpinnerState(1);
			Hot = new SpinnerState(1);
			Pressed = new SpinnerState(1);
		}
	}
}
