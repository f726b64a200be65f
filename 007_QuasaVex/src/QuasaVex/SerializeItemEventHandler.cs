namespace QuasaVex
{
	/// <summary>
	/// Handles SerializeItem and DeserializeItem.
	/// </summary>
	public delegate void SerializeItemEventHandler(object sender, SerializeItemEventArgs e);
}
