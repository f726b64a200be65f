namespace QuasaVex
{
	/// <summary>
	/// An object that can run a command.
	/// </summary>
	public interface ICommandSource
	{
	}
}
