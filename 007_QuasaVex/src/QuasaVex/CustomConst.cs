namespace QuasaVex
{
	/// <summary>
	/// Names of the elements and attributes of a saved layout.
	/// </summary>
	internal static class CustomConst
	{
		public const string DotNetBarManager = "dotnetbarlayout";
		public const string VersionValue = "6";
		public const string DockSites = "docksites";
		public const string DockWindowsBars = "bars";
		public const string Bar = "bar";
	}
}
