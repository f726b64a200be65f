using ThemeStates;

namespace CaptionStates
{
	/// <summary>
	/// States of the caption and frame parts. Button states and frame/caption states are numbered
	/// separately by the theme, so several names share a number.
	/// </summary>
	internal class CaptionButtonState : ThemeElement
	{
		protected CaptionButtonState(int b) : base(b)
		{
		}

		public static CaptionButtonState Normal = new CaptionButtonState(1);

		public static CaptionButtonState Hot = new CaptionButtonState(2);

		public static CaptionButtonState Pressed = new CaptionButtonState(3);

		public static CaptionButtonState Active = new CaptionButtonState(1);

		public static CaptionButtonState Inactive = new CaptionButtonState(2);

		public static CaptionButtonState CaptionInactive = new CaptionButtonState(2);
	}
}
