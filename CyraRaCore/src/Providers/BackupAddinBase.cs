using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using CyraRa.Core.DBase;
using CyraRa.Utility;
using CyraRa.Utility.Error;
using CyraRa.Utility.Security;

namespace CyraRa.Core.Providers
{
	/// <summary>
	/// Base of a backup-destination provider: holds the job's settings and the connection to its
	/// store. The provider creates the store and puts, restores and checks the items in it.
	/// </summary>
	public abstract class BackupAddinBase
	{
		/// <summary>
		/// Job setting keys: the password option of the panels and the job's password, kept
		/// encrypted with EncryptSymmetric.
		/// </summary>
		public const string kPasswordEncryption = "PasswordEncryption";
		public const string kPassword = "Password";

		/// <summary>
		/// Job setting keys of the backup sets to keep: the newest N on Network Places and USB,
		/// those of the last N days on Hard Disk.
		/// </summary>
		private const string kFeedbackCount = "FeedbackCount";
		private const string kMaxBackupDepth = "MaxBackupDepth";
		private const string kKeepDays = "KeepDays";

		/// <summary>
		/// Raised as each file of a backup or restore begins, and when it is done (100).
		/// </summary>
		public event ProcessingEventHandler OnProcessingBegin;
		public event ProcessingProgressEventHandler OnProcessingProgress;

		protected Hashtable mConfig;
		protected IFileStore2 mStore;
		protected bool mSecure;
		protected string mEncryptionPassword;
		protected string mInstanceID = string.Empty;

		/// <summary>
		/// Takes the job's settings (the keys of its provider section). Stored copies are encrypted
		/// when the password option is on and the job has a password.
		/// </summary>
		public virtual void SetInitializeData(Hashtable settings)
		{
			mConfig = settings;
			if (settings.ContainsKey("JobIdentifier"))
				mInstanceID = (string)settings["JobIdentifier"];
			mSecure = settings.ContainsKey(kPassword) && Convert.ToBoolean(settings[kPasswordEncryption]);
			mEncryptionPassword = mSecure ? EncryptSymmetric.Decrypto((string)settings[kPassword]) : null;
		}

		/// <summary>
		/// Settings of a store attached from another machine carry its descriptor
		/// (see NetworkProvider.SerializeExAttachedSettings).
		/// </summary>
		public bool IsExAttached()
		{
			return (mConfig != null) && mConfig.ContainsKey(Values.KEY_SETTINGS_VERSIONDESCRIPTOR);
		}

		/// <summary>
		/// Opens the store when needed, connects with the hashed product key and checks that the
		/// store belongs to this job.
		/// </summary>
		public bool ConnectStore()
		{
			if (IsConnected())
				return true;

			if (mStore == null)
				mStore = CreateFileStore();
			if (mStore == null)
				return false;

			string productKey = ConfigManager.Instance.ProductKey;
			string hashedProductKey = (productKey.Length > 0) ? CommUtils.HashFromString(productKey) : string.Empty;
			if (!mStore.Connect(hashedProductKey, IsExAttached()))
				return false;

			return ValidStoreDestination();
		}

		/// <summary>
		/// Backs up the files of a folder, then its sub-folders.
		/// </summary>
		public virtual enumResult DoDirectory(string path)
		{
			foreach (string file in Directory.GetFiles(path))
			{
				FileInfo info = new FileInfo(file);
				DBItemInstance inst = new DBItemInstance();
				inst.Name = info.FullName;
				inst.CRC = FileCRC.Calculate(file);
				inst.CreationTimeUtc = info.CreationTimeUtc;
				inst.LastWriteTimeUtc = info.LastWriteTimeUtc;
				inst.Attributes = info.Attributes;
				Begin(file);
				if (!DoAFile(file, inst))
					return enumResult.Error;
				Done(file);
			}

			foreach (string dir in Directory.GetDirectories(path))
			{
				enumResult r = DoDirectory(dir);
				if (r != enumResult.OK)
					return r;
			}
			return enumResult.OK;
		}

		/// <summary>
		/// Backs up a folder tree; the store keeps what this run puts in as the job's last backup,
		/// a new backup set. Then the sets beyond the job's setting are dropped, never the newest.
		/// </summary>
		public enumResult Backup(string path)
		{
			if (!ConnectStore())
				throw new UnReadyException("Store is not connected.");
			mStore.BeginBackup();
			enumResult r = DoDirectory(path);
			if (r != enumResult.OK)
				return r;

			DateTime[] sets = mStore.GetBackupSets();
			object count = mConfig[kFeedbackCount] ?? mConfig[kMaxBackupDepth];
			List<DateTime> drop = new List<DateTime>();
			for (int i = 0; i < sets.Length - 1; i++)
			{
				if ((count != null && i < sets.Length - Convert.ToInt32(count))
					|| (mConfig.ContainsKey(kKeepDays) && sets[i] < DateTime.UtcNow.AddDays(-Convert.ToInt32(mConfig[kKeepDays]))))
					drop.Add(sets[i]);
			}
			if (drop.Count > 0)
				mStore.DropBackupSets(drop.ToArray());
			return r;
		}

		/// <summary>
		/// Restores each file the last backup of sourcePath put into the store to the same place
		/// under targetPath.
		/// </summary>
		public void Restore(string sourcePath, string targetPath)
		{
			if (!ConnectStore())
				throw new UnReadyException("Store is not connected.");

			int rootLength = Path.GetFullPath(sourcePath).TrimEnd(Path.DirectorySeparatorChar).Length + 1;
			foreach (DBItemInstance inst in mStore.GetLastBackup())
			{
				string file = Path.Combine(targetPath, inst.Name.Substring(rootLength));
				Begin(inst.Name);
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				RestoreAFile(inst, file);
				Done(inst.Name);
			}
		}

		private void Begin(string file)
		{
			if (OnProcessingBegin != null)
				OnProcessingBegin(this, new ProcessingEventArgs(file));
		}

		private void Done(string file)
		{
			if (OnProcessingProgress != null)
				OnProcessingProgress(this, new ProcessingProgressEventArgs(file, 100));
		}

		public virtual Stream GetThumbImage()
		{
			return null;
		}

		protected abstract bool DoAFile(string fileToBackup, DBItemInstance inst);

		protected abstract IFileStore2 CreateFileStore();

		protected abstract bool RestoreAFile(DBItemInstance inst, string restoreFilePath);

		protected virtual bool IsConnected()
		{
			return (mStore != null) && mStore.Ping();
		}

		/// <summary>
		/// The store is this job's when it is tagged with the job's identifier.
		/// </summary>
		protected virtual bool ValidStoreDestination()
		{
			FSFileStore2 store = mStore as FSFileStore2;
			return (store != null) && (store.GetJIM() == mInstanceID);
		}
	}
}
