using System.Runtime.CompilerServices;
using ThemeParts;

namespace PushButtonStates
{
	/// <summary>
	/// Part values 1 to 3 are passed unchanged to the shared theme renderer; new instances come
	/// only from this type or subclasses.
	/// </summary>
	internal class PushButtonState : ThemePart
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected PushButtonState(int b) : base(b)
		{
		}

		public static PushButtonState Normal;

		public static PushButtonState Hot;

		public static PushButtonState Pressed;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static PushButtonState()
		{
			// Instances are built once here, so code can compare by reference.
			Normal = new PushButtonState(1);
			Hot = new PushButtonState(2);
			Pressed = new PushButtonState(3);
		}
	}
}
