using System.Runtime.CompilerServices;
using ThemeParts;

namespace GroupBoxStates
{
	/// <summary>
	/// Five part values, 1 through 5, each a separate instance.
	/// </summary>
	internal class GroupBoxState : ThemePart
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GroupBoxState(int b) : base(b)
		{
		}

		public static GroupBoxState Normal;

		public static GroupBoxState Hot;

		public static GroupBoxState Pressed;

		public static GroupBoxState Disabled;

		public static GroupBoxState Focused;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GroupBoxState()
		{
			// Values are consecutive from 1, so adding a member means taking 6 next.
			Normal = new GroupBoxState(1);
			Hot = new GroupBoxState(2);
			Pressed = new GroupBoxState(3);
			Disabled = new GroupBoxState(4);
			Focused = new GroupBoxState(5);
		}
	}
}
