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

		public Color FillColor = Color.Empty;

		/// <summary>Second colour of the background gradient; empty means a flat background.</summary>
		public Color GradientColor = Color.Empty;

		public int GradientAngle;

		/// <summary>The background colour under the name the painters use.</summary>
		public Color BackColor
		{
			get { return BackgroundColor; }
			set { BackgroundColor = value; }
		}
	}
}
