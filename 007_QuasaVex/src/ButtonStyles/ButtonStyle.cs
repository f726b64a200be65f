namespace ButtonStyles
{
	/// <summary>
	/// A style shared by the manager's buttons.
	/// </summary>
	internal class ButtonStyle
	{
	}
}
