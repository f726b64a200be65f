namespace CyraRa.Addin
{
	/// <summary>
	/// Names used by the network settings panel: resource base names, its settings section and
	/// keys, and the keys of its texts in those resources.
	/// </summary>
	internal sealed class SR
	{
		public const string AssemblyName = "CyraRa.Addin.NetworkResource";
		public const string NetworkTaskPassword = "CyraRa.Addin.NetworkTaskPassword";

		public const string Name_Config = "Network";
		public const string DefaultCulture = "Culture";

		public const string NetworkSection = "NetworkConfigPanel";
		public const string NetworkPath = "BaseDirectory";
		public const string NetworkPasswordSet = "PasswordEncryption";
		public const string NetworkCount = "FeedbackCount";
		public const string FeedCount_Def = "{0}";
		public const string FeedCount_Tail = "3";
		public const string NetworkBackupTaskName_Tail = "{0}";
		public const string PasswordSetSuccessfully = "PasswordSetSuccessfully";
		public const string NetworkTaskFeedBackCaption = "NetworkTaskFeedBackCaption";
		public const string NetworkObjectDisposedException = "NetworkConfigPanel";

		public const string SR_STORAGE_SPACE_CONSUMED_FACTOR = "SR_STORAGE_SPACE_CONSUMED_FACTOR";
		public const string SR_STORAGE_SPACE_EXPRICTED_FACTOR = "SR_STORAGE_SPACE_EXPRICTED_FACTOR";

		public const string Network_BackupTaskNameEmpty = "Network_BackupTaskNameEmpty";
		public const string Network_FolderDescription = "Network_FolderDescription";
		public const string Network_BackupTaskPasswordEmpty = "Network_BackupTaskPasswordEmpty";
		public const string SR_VALIDATION_ERROR_CAPTION = "SR_VALIDATION_ERROR_CAPTION";
		public const string Network_BackupTaskNotExists = "Network_BackupTaskNotExists";
		public const string Network_BackupTaskNotExistsCaption = "Network_BackupTaskNotExistsCaption";
		public const string Network_BackupTaskFeedBackNotInt = "Network_BackupTaskFeedBackNotInt";
		public const string Network_BackupTaskFeedBackNotIntCaption = "Network_BackupTaskFeedBackNotIntCaption";
		public const string Network_BackupTaskValidFailed = "Network_BackupTaskValidFailed";
		public const string Network_BackupTaskValidFailedCaption = "Network_BackupTaskValidFailedCaption";

		private SR()
		{
		}
	}
}
