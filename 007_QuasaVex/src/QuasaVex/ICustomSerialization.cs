namespace QuasaVex
{
	/// <summary>
	/// An owner that lets its handlers add their own data to serialized items.
	/// </summary>
	public interface ICustomSerialization
	{
		void InvokeSerializeItem(SerializeItemEventArgs e);
	}
}
