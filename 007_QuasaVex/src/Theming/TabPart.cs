using ThemeParts;

namespace Theming
{
	/// <summary>
	/// The theme parts the themed TabStrip path draws: the tab, the strip border (pane) and the
	/// close button.
	/// </summary>
	internal class TabPart : ThemePart
	{
		public static readonly TabPart TabBackground = new TabPart(1);
		public static readonly TabPart StripBorder = new TabPart(9);
		public static readonly TabPart CloseButton = new TabPart(8);

		private TabPart(int value) : base(value)
		{
		}
	}
}
