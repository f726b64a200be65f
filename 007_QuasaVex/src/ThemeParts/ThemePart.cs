namespace ThemeParts
{
	/// <summary>
	/// Base of the typed theme part sets. It keeps the part number it is given, which is the
	/// number the theme receives.
	/// </summary>
	internal class ThemePart
	{
		internal readonly int Value;

		protected ThemePart(int value)
		{
			Value = value;
		}
	}
}
