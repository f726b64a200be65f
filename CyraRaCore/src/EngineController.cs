using System;
using System.Collections;
using System.Collections.Generic;
using CyraRa.Core.Providers;
using CyraRa.Core.UI;
using CyraRa.Utility;
using CyraRa.Utility.Config;
using CyraRa.Utility.Error;

namespace CyraRa.Core
{
	/// <summary>
	/// Runs a job's backup or restore through the job's add-in, found by the provider id in the
	/// job file. Listeners hear of each file as it begins and is done; at the end the status
	/// turns Terminated, whether the run worked or not (then Error holds why).
	/// </summary>
	public class EngineController : IMessageSinkController
	{
		public event ProcessingEventHandler OnProcessingBegin;
		public event ProcessingProgressEventHandler OnProcessingProgress;
		public event EngineControllerStatusChangedHandler OnStatusChanged;

		private BackupAddinBase mAddin;
		private string mSourceFolder;
		private EngineControllerStatus mStatus;
		private Exception mError;

		/// <summary>
		/// Sets up the job's add-in with the keys of the job's provider section: the section
		/// other than the job's own that holds the job identifier.
		/// </summary>
		public EngineController(string jobFile, List<Type> providers)
		{
			Type provider = DlgBackupJob.ProviderOf(jobFile, providers);
			if (provider == null)
				throw new TaskSetupException("The add-in of this job is missing.");

			Settings job = new Settings(jobFile);
			mSourceFolder = job.GetKeyString(Values.CYRARA_JOB_INFO, DlgBackupJob.kSourceFolder, string.Empty);
			Hashtable config = new Hashtable();
			foreach (string section in job.GetSectionNames())
			{
				if (section == Values.CYRARA_JOB_INFO || job.GetKeyString(section, DlgBackupJob.kJobIdentifier, null) == null)
					continue;
				string[,] keys = job.GetKeyAll(section);
				for (int i = 0; i < keys.GetLength(0); i++)
					config[keys[i, 0]] = keys[i, 1];
			}

			mAddin = (BackupAddinBase)Activator.CreateInstance(provider);
			mAddin.SetInitializeData(config);
			mAddin.OnProcessingBegin += delegate(object sender, ProcessingEventArgs e)
			{
				if (OnProcessingBegin != null)
					OnProcessingBegin(this, e);
			};
			mAddin.OnProcessingProgress += delegate(object sender, ProcessingProgressEventArgs e)
			{
				if (OnProcessingProgress != null)
					OnProcessingProgress(this, e);
			};
		}

		public EngineControllerStatus GetStatus()
		{
			return mStatus;
		}

		/// <summary>
		/// Why the last run failed, or null when it worked.
		/// </summary>
		public Exception Error
		{
			get { return mError; }
		}

		/// <summary>
		/// Backs up the job's folder into its store.
		/// </summary>
		public void Backup()
		{
			Run(delegate
			{
				if (mAddin.Backup(mSourceFolder) != enumResult.OK)
					throw new BaseException("Backup of " + mSourceFolder + " failed.");
			});
		}

		/// <summary>
		/// Restores the job's last backup into targetFolder.
		/// </summary>
		public void Restore(string targetFolder)
		{
			Run(delegate { mAddin.Restore(mSourceFolder, targetFolder); });
		}

		private void Run(System.Threading.ThreadStart work)
		{
			mError = null;
			try
			{
				work();
			}
			catch (Exception x)
			{
				Tracer.ERROR(x.ToString());
				mError = x;
			}
			mStatus = EngineControllerStatus.Terminated;
			if (OnStatusChanged != null)
				OnStatusChanged(this, new EngineControllerStatusChangedEventArgs(mStatus));
		}
	}
}
