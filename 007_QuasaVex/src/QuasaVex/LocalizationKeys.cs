namespace QuasaVex
{
	/// <summary>
	/// Keys of the texts the bars show, which LocalizeString handlers can replace.
	/// </summary>
	public static class LocalizationKeys
	{
		public const string CustomizeItemCustomize = "barsys_customize";
	}
}
