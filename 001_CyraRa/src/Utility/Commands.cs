using System;

namespace CyraRa.Utility
{
	/// <summary>
	/// Command-line switches of the shell, as keys of the table Arguments.Parse returns.
	/// </summary>
	public sealed class Commands
	{
		/// <summary>
		/// "/s": the launcher starts the shell silently, without the jobs monitor balloon.
		/// </summary>
		public const string NoBalloon = "s";

		private Commands()
		{
		}
	}
}
