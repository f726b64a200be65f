namespace QuasaVex
{
	/// <summary>
	/// An owner that lets its handlers add their own data to serialized items.
	/// </summary>
	public interface ICustomSerialization
	{
		bool HasSerializeItemHandlers { get; }
		bool HasDeserializeItemHandlers { get; }
		void InvokeSerializeItem(SerializeItemEventArgs e);
		void InvokeDeserializeItem(SerializeItemEventArgs e);
	}
}
