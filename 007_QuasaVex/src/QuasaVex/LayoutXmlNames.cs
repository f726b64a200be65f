namespace QuasaVex
{
	/// <summary>
	/// Attribute names of a saved layout.
	/// </summary>
	internal static class LayoutXmlNames
	{
		/// <summary>The layout's version.</summary>
		public const string Version = "version";
	}
}
