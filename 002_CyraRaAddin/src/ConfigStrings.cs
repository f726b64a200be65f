namespace CyraRa.Addin
{
	/// <summary>
	/// Stand-in for the hidden-string lookup of this add-in: the neutral key of StringLookup.Get,
	/// never the hidden text.
	/// </summary>
	internal sealed class ConfigStrings
	{
		private ConfigStrings()
		{
		}

		public static string gXNR0iyyM(int index)
		{
			return CyraRa.Utility.StringLookup.Get(index);
		}
	}
}
