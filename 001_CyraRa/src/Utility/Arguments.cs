using System;
using System.Collections.Specialized;

namespace CyraRa.Utility
{
	/// <summary>
	/// Command-line switches ("/name" or "-name") of the shell.
	/// </summary>
	public class Arguments
	{
		private HybridDictionary switches;

		public Arguments(string [] args)
		{
			switches = Parse(args);
		}

		/// <summary>
		/// Each switch becomes a key, its name without the leading '/' or '-', case ignored; the
		/// value is the argument as given. Arguments that are not switches are skipped.
		/// </summary>
		public static HybridDictionary Parse(string [] args)
		{
			HybridDictionary table = new HybridDictionary(true);
			foreach( string arg in args )
			{
				if( arg.Length > 1 && (arg[0] == '/' || arg[0] == '-') )
					table[arg.Substring(1)] = arg;
			}
			return table;
		}
	}
}
