using System.Drawing;

namespace Appearance
{
	/// <summary>
	/// Colours start as Color.Empty, meaning unset, so callers can tell an assigned colour from
	/// none.
	/// </summary>
	internal class AppearanceColors
	{
		public Color BackgroundColor = Color.Empty;

		public Color BorderColor = Color.Empty;

		public int BorderWidth;

		public Color HighlightColor = Color.Empty;

		public Color PressedColor = Color.Empty;

		public Color DisabledColor = Color.Empty;

		public Color ShadowColor = Color.Empty;
	}
}
