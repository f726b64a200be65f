namespace ThemeStates
{
	/// <summary>
	/// Base of the typed theme state sets. It keeps the state number it is given, which is the
	/// number the theme receives.
	/// </summary>
	internal class ThemeElement
	{
		internal readonly int Value;

		protected ThemeElement(int value)
		{
			Value = value;
		}
	}
}
