using System.Runtime.CompilerServices;
using ThemeParts;

namespace RadioButtonStates
{
	/// <summary>
	/// Eight part values, 1 through 8, with the checked variants occupying 5 to 8.
	/// </summary>
	internal class RadioButtonState : ThemePart
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected RadioButtonState(int b) : base(b)
		{
		}

		public static RadioButtonState Normal;

		public static RadioButtonState Hot;

		public static RadioButtonState Pressed;

		public static RadioButtonState Disabled;

		public static RadioButtonState Checked;

		public static RadioButtonState CheckedHot;

		public static RadioButtonState CheckedPressed;

		public static RadioButtonState CheckedDisabled;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RadioButtonState()
		{
			// Each checked value is the matching unchecked value plus 4, for example Hot 2 and
			// CheckedHot 6.
			Normal = new RadioButtonState(1);
			Hot = new RadioButtonState(2);
			Pressed = new RadioButtonState(3);
			Disabled = new RadioButtonState(4);
			Checked = new RadioButtonState(5);
			CheckedHot = new RadioButtonState(6);
			CheckedPressed = new RadioButtonState(7);
			CheckedDisabled = new RadioButtonState(8);
		}
	}
}
