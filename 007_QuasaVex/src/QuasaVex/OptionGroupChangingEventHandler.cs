namespace QuasaVex
{
	/// <summary>
	/// Handles OptionGroupChanging.
	/// </summary>
	public delegate void OptionGroupChangingEventHandler(object sender, OptionGroupChangingEventArgs e);
}
