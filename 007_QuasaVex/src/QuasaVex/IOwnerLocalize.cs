namespace QuasaVex
{
	/// <summary>
	/// An owner that lets its handlers replace the texts it shows.
	/// </summary>
	public interface IOwnerLocalize
	{
		void InvokeLocalizeString(LocalizeEventArgs e);
	}
}
