namespace StringLookup
{
	/// <summary>
	/// Stand-in for the library's hidden string table. The three methods share one index space
	/// and return a neutral key built from the index alone ("s" and the number); the texts
	/// themselves are not held here.
	/// </summary>
	internal static class StringTable
	{
		public static string j0hS9gXoq(int index)
		{
			return "s" + index;
		}

		public static string Get(int index)
		{
			return j0hS9gXoq(index);
		}

		public static string GetString(int index)
		{
			return j0hS9gXoq(index);
		}
	}
}
