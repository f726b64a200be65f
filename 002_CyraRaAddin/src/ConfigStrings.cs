namespace CyraRa.Addin
{
	/// <summary>
	/// Stand-in for the hidden-string lookup of this add-in: returns a neutral key built from the
	/// number alone, never the hidden text.
	/// </summary>
	internal sealed class ConfigStrings
	{
		private ConfigStrings()
		{
		}

		public static string gXNR0iyyM(int index)
		{
			return "s" + index;
		}
	}
}
