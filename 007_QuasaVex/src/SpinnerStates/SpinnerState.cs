using System.Runtime.CompilerServices;
using ThemeParts;

namespace SpinnerStates
{
	/// <summary>
	/// Each member holds its own number, so hot and pressed spinners paint differently from normal ones.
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
			Normal = new SpinnerState(1);
			Hot = new SpinnerState(2);
			Pressed = new SpinnerState(3);
		}
	}
}
