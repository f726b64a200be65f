namespace QuasaVex.ContentManager
{
	/// <summary>
	/// A block that tells the layout manager how it breaks lines.
	/// </summary>
	public interface IBlockExtended : IBlock
	{
		/// <summary>Whether the block takes a line of its own.</summary>
		bool IsBlockElement { get; }

		/// <summary>Whether the next block starts a new line.</summary>
		bool IsNewLineAfterElement { get; }
	}
}
