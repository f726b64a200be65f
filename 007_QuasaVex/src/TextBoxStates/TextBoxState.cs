using System.Runtime.CompilerServices;
using ThemeParts;

namespace TextBoxStates
{
	/// <summary>
	/// Ten part values, 1 through 10, in declaration order.
	/// </summary>
	internal class TextBoxState : ThemePart
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TextBoxState(int b) : base(b)
		{
		}

		public static TextBoxState Normal;

		public static TextBoxState Hot;

		public static TextBoxState Focused;

		public static TextBoxState Disabled;

		public static TextBoxState ReadOnly;

		public static TextBoxState Error;

		public static TextBoxState Assist;

		public static TextBoxState Selected;

		public static TextBoxState Inactive;

		public static TextBoxState Invalid;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TextBoxState()
		{
			// The order of assignment matches the numbers, so a new member goes after Invalid as
			// 11.
			Normal = new TextBoxState(1);
			Hot = new TextBoxState(2);
			Focused = new TextBoxState(3);
			Disabled = new TextBoxState(4);
			ReadOnly = new TextBoxState(5);
			Error = new TextBoxState(6);
			Assist = new TextBoxState(7);
			Selected = new TextBoxState(8);
			Inactive = new TextBoxState(9);
			Invalid = new TextBoxState(10);
		}
	}
}
