namespace CyraRa.Core.Providers
{
	/// <summary>
	/// Section and key names of a job's provider information.
	/// </summary>
	public sealed class Strings
	{
		public const string CYRARA_PROVIDER_INFO = "ProviderInfo";
		public const string KEY_SETTINGS_VERSION_LOCATION = "Location";
		public const string KEY_SETTINGS_VERSION_PROVIDERNAME = "ProviderName";

		private Strings()
		{
		}
	}
}
