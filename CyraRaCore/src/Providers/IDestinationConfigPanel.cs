using System;
using System.Collections;
using System.Collections.Generic;
using CyraRa.Core.UI;
using CyraRa.Core.Utility;
using CyraRa.Utility.Config;

namespace CyraRa.Core.Providers
{
	/// <summary>
	/// The settings panel of a backup-destination add-in. The host loads the job's settings into
	/// it, validates, serializes and applies them.
	/// </summary>
	public interface IDestinationConfigPanel
	{
		event ActivityEventHandler PasswordChangHandler;
		event ActivityEventHandler PasswordFeedbackHandler;

		bool ApplyConfiguration(Settings settings);
		void SetInitializeData(Settings settings);
		object SerializeSettings();
		List<Settings> SerializeExAttachedSettings();
		string GetBackupTaskName();
		void SetBackupTaskName(string name);
		SpaceInfo GetSpaceInfo(Settings config);
		bool ValidateConfiguration(Hashtable ruleConfig, string instanceID, string instanceName, bool passwordSetting);
		void SetRestoreFlag(bool flag);
	}
}
