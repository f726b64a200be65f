using System.Runtime.CompilerServices;
using ThemeParts;

namespace ScrollBarStates
{
	/// <summary>
	/// Two part values, 1 and 2.
	/// </summary>
	internal class ScrollBarState : ThemePart
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ScrollBarState(int b) : base(b)
		{
		}

		public static ScrollBarState Normal;

		public static ScrollBarState Hot;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ScrollBarState()
		{
			// These are distinct objects even if another type uses the same numbers.
			Normal = new ScrollBarState(1);
			Hot = new ScrollBarState(2);
		}
	}
}
