using ThemeStates;

namespace States
{
	/// <summary>
	/// The theme states the themed TabStrip path draws tabs in.
	/// </summary>
	internal class TabItemState : ThemeElement
	{
		public static readonly TabItemState Background = new TabItemState(0);
		public static readonly TabItemState Normal2 = new TabItemState(1);
		public static readonly TabItemState Hot2 = new TabItemState(2);
		public static readonly TabItemState Selected2 = new TabItemState(3);
		public static readonly TabItemState Disabled = new TabItemState(4);

		private TabItemState(int value) : base(value)
		{
		}
	}
}
