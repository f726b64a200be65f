namespace QuasaVex
{
	/// <summary>
	/// The mouse state of a small button.
	/// </summary>
	public enum eMouseState
	{
		None,
		Hot,
		Down
	}
}
