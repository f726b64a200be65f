namespace CyraRa.Core.Providers
{
	/// <summary>
	/// Section and key names of a job's information; the store keys are the ones
	/// NetworkProvider.ApplyConfiguration reads.
	/// </summary>
	public sealed class Values
	{
		public const string CYRARA_JOB_INFO = "JobInfo";
		public const string KEY_VAL_BASEDIRECTORY = "BaseDirectory";
		public const string KEY_VAL_USERDIRECTORY = "UserDirectory";
		public const string KEY_SETTINGS_VERSION_USERDIRECTORY = "UserDirectory";
		public const string KEY_SETTINGS_VERSIONDESCRIPTOR = "Descriptor";

		private Values()
		{
		}
	}
}
