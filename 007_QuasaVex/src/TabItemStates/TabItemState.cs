using System.Runtime.CompilerServices;
using ThemeStates;

namespace TabItemStates
{
	/// <summary>
	/// Several names share a value, so equal values do not mean the same field.
	/// </summary>
	internal class TabItemState : ThemeElement
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TabItemState(int b) : base(b)
		{
		}

		public static TabItemState Normal;

		public static TabItemState Hot;

		public static TabItemState Selected;

		public static TabItemState SelectedHot;

		public static TabItemState Disabled;

		public static TabItemState DisabledHot;

		public static TabItemState Focused;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TabItemState()
		{
			Normal = new TabItemState(1);
			Hot = new TabItemState(2);
			// The hot forms of Selected and Disabled reuse 2, so they paint exactly like Hot.
			Selected = new TabItemState(3);
			SelectedHot = new TabItemState(2);
			Disabled = new TabItemState(4);
			DisabledHot = new TabItemState(2);
			Focused = new TabItemState(5);
		}
	}
}
