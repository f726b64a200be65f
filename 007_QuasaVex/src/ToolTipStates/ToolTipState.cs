using System.Runtime.CompilerServices;
using ThemeStates;

namespace ToolTipStates
{
	/// <summary>
	/// The numbers repeat: Hot and Disabled are both 1, Pressed and Focused are both 2.
	/// </summary>
	internal class ToolTipState : ThemeElement
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ToolTipState(int b) : base(b)
		{
		}

		public static ToolTipState Normal;

		public static ToolTipState Hot;

		public static ToolTipState Pressed;

		public static ToolTipState Disabled;

		public static ToolTipState Focused;

		public static ToolTipState Selected;

		public static ToolTipState Checked;

		public static ToolTipState Hovered;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ToolTipState()
		{
			// Normal is 0; the rest run up to 5 with repeats, so the field count is not the value
			// range.
			Normal = new ToolTipState(0);
			Hot = new ToolTipState(1);
			Pressed = new ToolTipState(2);
			Disabled = new ToolTipState(1);
			Focused = new ToolTipState(2);
			Selected = new ToolTipState(3);
			Checked = new ToolTipState(4);
			Hovered = new ToolTipState(5);
		}
	}
}
