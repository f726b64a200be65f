/*
 * Backs files up to, and restores them from, an FSFileStore2 located by a base directory and a
 * user directory on a network share. DoAFile, DoDirectory and RestoreAFile first connect the store
 * through EnsureStoreConnected and throw UnReadyException if that fails. Encrypted transfers go
 * through a temporary file that is removed in a finally block. SetInitializeData must run before
 * CreateFileStore, because it fills mBaseDir and mUserDir. The static helpers each open a
 * short-lived store of their own for setup, enumeration or space checks, and dispose it before
 * returning.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using CyraRa.Core.DBase;
using CyraRa.Core.Providers;
using CyraRa.Core;
using CyraRa.Utility;
using CyraRa.Utility.Config;
using CyraRa.Utility.Error;
using CyraRa.Core.Utility;
using System.Text.RegularExpressions;

namespace CyraRa.Addin
{
	[Addin("FileCopy", "Network Places", "Select this backup destination type if you're backing up to a shared folder on your Windows network.  For more information about shared folders, see 'shared folders' in Windows Help.", "NetworkConfigPanel")]
	public class NetworkProvider : BackupAddinBase
	{
		public const string CONFIG_UseName = "UserName";
		/// <summary>
		/// Set by SetInitializeData and passed to the FSFileStore2 constructor in CreateFileStore.
		/// </summary>
		protected string mBaseDir;
		protected string mUserDir;

		protected static string MachineName
		{
			get
			{
				// Removes every hyphen followed by one to four digits, not just a trailing one.
				// For example, "HOST-12-A" becomes "HOST-A", and "HOST-12345" becomes "HOST5"
				// because only four digits are consumed.
				string unboundName = Regex.Replace(System.Environment.MachineName, "-\\d{1,4}", "");
				return unboundName;
			}
		}


		#region Constructors

		public NetworkProvider()
		{
		}
		#endregion

		#region Overridden BackupAddinBase methods

		protected override bool DoAFile(string fileToBackup, DBItemInstance inst)
		{
			bool bResult = EnsureStoreConnected();	// throw exception if failed

			if (!bResult)
				throw new UnReadyException("Store is not connected.");

			// In secure mode the source is encrypted with mEncryptionPassword into a temp file,
			// and that temp file is uploaded instead of the original. The finally block removes
			// the temp file even if encryption or upload throws.
			if (mSecure)
			{
				string tmpFile = CommUtils.GetTempFileName();

				try
				{
					string encKey = mEncryptionPassword;
					CommUtils.Encrypt(fileToBackup, tmpFile, encKey);
					mStore.PutInstance(inst, tmpFile, true); // validate result
				}
				finally
				{
					CommUtils.RemoveTempFile(tmpFile);
				}
			}
			else
			{
				mStore.PutInstance(inst, fileToBackup, false);
			}

			// Failures surface as exceptions, so a normal return is always true.
			return true;
		}

		public override enumResult DoDirectory(string path)
		{
			bool bResult = EnsureStoreConnected();	// throw exception if failed

			if (!bResult)
				throw new UnReadyException("Store is not connected!");

			// The directory is created on the store before the base class processes it.
			mStore.CreateDirectory(path);

			enumResult r = base.DoDirectory(path);

			return r;
		}

		/// <summary>
		/// Checks a destination before a job uses it. BaseDirectory is required; a missing
		/// UserDirectory or JobIdentifier is logged and treated as empty.
		/// </summary>
		public static void ApplyConfiguration(Hashtable config)
		{
			string storeLocation = null;
			string userDirStr = null;
			string jobIdentifierStr = null;

			storeLocation = (string)config["BaseDirectory"];

			if (storeLocation == null)
				throw new TaskSetupException("No Basedirectory key found!");

			userDirStr = (string)config["UserDirectory"];

			if (userDirStr == null)
			{
				Tracer.ERROR("No UserDirectory key found! - Should at least be empty string!");
				userDirStr = "";
			}

			jobIdentifierStr = (string)config["JobIdentifier"];

			if (jobIdentifierStr == null)
			{
				Tracer.ERROR("No JobIdentifier key found! - Should at least be empty string!");
				jobIdentifierStr = "";
			}

			try
			{
				FSFileStore2 store = new FSFileStore2(storeLocation, userDirStr, MachineName);
				try
				{
                    string productKey = ConfigManager.Instance.ProductKey;

					string hashedProductKey = string.Empty;

					// With no product key, an empty string is passed to Connect instead of a hash.
					if (productKey.Length > 0)
					{
						hashedProductKey = CommUtils.HashFromString(productKey);
					}

					// InitJob runs before Connect. After a successful connect, the job identifier
					// file is written, the store is pinged, and then it is disconnected.
					store.InitJob();

					bool success = store.Connect(hashedProductKey, false);

					if (!success)
					{
						throw new TaskSetupException("Could not connect with provided credentials.");
					}

					store.StoreIdentifierFile(jobIdentifierStr);
					store.Ping();

					store.Disconnect();
				}
				finally
				{
					if (store != null)
						store.Dispose();
				}

			}
			catch (Exception x)
			{
				// Every exception here is wrapped, including the TaskSetupException thrown inside
				// the try, so callers see it as the inner exception.
				throw new TaskSetupException("Exception:", x);
			}
		}

		public override void SetInitializeData(Hashtable settings)
		{
			base.SetInitializeData(settings);

			if (!mConfig.ContainsKey("BaseDirectory"))
				throw new TaskSetupException("No BaseDirectory config found!");

			mBaseDir = (string)mConfig["BaseDirectory"];

			if (mConfig.ContainsKey("UserDirectory"))
				mUserDir = (string)mConfig["UserDirectory"];
			else
				mUserDir = "";
		}

		protected override IFileStore2 CreateFileStore()
		{
			FSFileStore2 store = null;
			try
			{                
				// Attached stores get an empty machine name; others get the stripped MachineName.
				store = new FSFileStore2(mBaseDir, mUserDir, IsExAttached() ? string.Empty : MachineName);
			}
			catch (System.Net.Sockets.SocketException)
			{
				// Socket and pipe failures are only logged, so a null store is returned. Any other
				// exception propagates to the caller.
				Tracer.VERBOSE("CreateFileStore SocketException on " + mBaseDir);
			}
			catch (Microsoft.Samples.Runtime.Remoting.Channels.Pipe.PipeIOException)
			{
				Tracer.VERBOSE("CreateFileStore PipeException on " + mBaseDir);
			}

			return store;
		}

		protected bool EnsureStoreConnected()
		{
			return ConnectStore();
		}

		public static Hashtable GetExistingStoreInstanceNamesEx(string storeRoot)
		{
			try
			{
				// Empty user directory and machine name, unlike GetExistingStoreInstanceNames,
				// which passes MachineName.
				FSFileStore2 fs2 = new FSFileStore2(storeRoot, "", "");
				try
				{
					return fs2.EnumStoreUsersEx();
				}
				finally
				{
					if (fs2 != null)
						fs2.Dispose();
				}
			}
			catch (Exception x)
			{
				throw new TaskSetupException("Could not enumerate destination instances on storeRoot", x);
			}
		}

		public static List<Settings> SerializeExAttachedSettings(string assemblyName, string destination)
		{
			List<Settings> list = new List<Settings>();
			string ident = string.Empty;

			Hashtable ht = GetExistingStoreInstanceNamesEx(destination);
			// Each key is a user directory, and its value becomes the version descriptor. Each
			// entry gets its own Settings object backed by a fresh temp file.
			foreach (object key in ht.Keys)
			{
				string userdir = key.ToString();
				string tempFile = System.IO.Path.GetTempFileName();
				Settings setting = new Settings(tempFile);

				setting.SaveKeyString(Strings.CYRARA_PROVIDER_INFO, Strings.KEY_SETTINGS_VERSION_LOCATION, destination);
				setting.SaveKeyString(Values.CYRARA_JOB_INFO, Values.KEY_SETTINGS_VERSION_USERDIRECTORY, userdir);
				setting.SaveKeyString(Values.CYRARA_JOB_INFO, Values.KEY_SETTINGS_VERSIONDESCRIPTOR, 
					ht[userdir].ToString());

				Settings providers = ConfigManager.Instance.Settings;
				string providerName = 
					assemblyName.Substring(assemblyName.IndexOf(",") + 1).Replace("Version=", string.Empty);
				setting.SaveKeyString(Strings.CYRARA_PROVIDER_INFO, Strings.KEY_SETTINGS_VERSION_PROVIDERNAME,
					providerName);

				list.Add(setting);
			}
				
			return list;
		}

		public static string[] GetExistingStoreInstanceNames(string storeRoot)
		{
			try
			{
				IFileStore2 fs2 = new FSFileStore2(storeRoot, "", MachineName);

				try
				{
					string[] result = fs2.EnumStoreUsers();
					return result;
				}
				finally
				{
					if (fs2 != null)
						fs2.Dispose();
				}
			}
			catch (Exception x)
			{
				throw new TaskSetupException("Could not enumerate destination instances on storeRoot", x);
			}
		}

		public override System.IO.Stream GetThumbImage()
		{
			return ResourcesAssembly.instance.GetManifestResourceStream("CyraRa.Addins.Resources.thumbnail_network.gif");
		}

		protected override bool IsConnected()
		{
			// Connected means a store exists and answers Ping.
			return ((mStore != null) && mStore.Ping());
		}
        

		protected override bool RestoreAFile(DBItemInstance inst,
			string restoreFilePath)
		{
			bool bResult = EnsureStoreConnected();	// throw exception if failed

			if (!bResult)
				throw new UnReadyException("Destination Store is not connected!");

			// The remote record, found by name and CRC, decides whether decryption is needed;
			// mSecure plays no part here.
			DBItemInstance remInst = mStore.GetInstanceInfo(inst.Name, inst.CRC);

			if (remInst == null)
				throw new BaseException("Inst validation failed -- item was not found! inst=" + inst.ToString());


			if (remInst.Encrypted)
			{
				string tmpFile = CommUtils.GetTempFileName();

				try
				{
                    // The encrypted data is downloaded to a temp file first, then decrypted into
                    // restoreFilePath. The temp file is removed in the finally block.
                    using (System.IO.Stream fs = System.IO.File.OpenWrite(tmpFile))
					{
						mStore.GetInstance(inst, fs);
						fs.Close();
					}

					string encKey = mEncryptionPassword;
                    CommUtils.Decrypt(tmpFile, restoreFilePath, encKey);
				}
				finally
				{
					CommUtils.RemoveTempFile(tmpFile);
				}
			}
			else
			{
                // File.Create truncates any existing file at the restore path.
                using (System.IO.Stream fs = System.IO.File.Create(restoreFilePath))
				{
					mStore.GetInstance(inst, fs);
					fs.Close();
				}
			}

			// Times and attributes are best effort: failures are only logged, and the restore
			// still returns true.
			try
			{
				// Instance times are stored in UTC and converted to local time for the file
				// system.
				System.IO.File.SetCreationTime(restoreFilePath, inst.CreationTimeUtc.ToLocalTime());
				System.IO.File.SetLastWriteTime(restoreFilePath, inst.LastWriteTimeUtc.ToLocalTime());
			}
			catch (Exception x)
			{
				Tracer.VERBOSE("Could not set file times: " + x.ToString());
			}

			try
			{
				System.IO.File.SetAttributes(restoreFilePath, inst.Attributes);
			}
			catch (Exception x)
			{
				Tracer.VERBOSE("Could not set file attributes: " + x.ToString());
			}

			return true;
		}

		#endregion


		#region Utility Methods

		/// <summary>
		/// Reads its keys from a Settings section rather than a Hashtable. A missing base directory
		/// throws, while a missing user directory is logged and treated as empty.
		/// </summary>
		public static SpaceInfo GetSpaceInfo(Settings config)
		{
			string baseDir, userDir;

			baseDir = config.GetKeyString(Values.CYRARA_JOB_INFO, 
				Values.KEY_VAL_BASEDIRECTORY, null);

			if (baseDir == null)
				throw new TaskSetupException("No Basedirectory key found!");

			userDir = config.GetKeyString(Values.CYRARA_JOB_INFO, 
				Values.KEY_VAL_USERDIRECTORY, null);
			
			if (userDir == null)
			{
				Tracer.ERROR("No UserDirectory key found! - Should at least be empty string!");
				userDir = "";
			}

			try
			{
				// The directory check runs before a store is constructed.
				CommUtils.Check_BMU_Directory(baseDir);

				FSFileStore2 store = new FSFileStore2(baseDir, userDir, MachineName);
				try
				{
					store.Validate();

					// Reports Ready with the store's available and used space.
					SpaceInfo space = new SpaceInfo(ProviderDestinationStatus.Ready, true,
						store.GetAvailableSpace(), store.GetUsedSpace(),
						0);
					store.Dispose();

					return space;
				}
				finally
				{
					if (store != null)
						store.Dispose();
				}
			}
			catch (TaskSetupException)
			{
				// TaskSetupException is rethrown as is, so it is not wrapped a second time by the
				// general catch.
				throw;
			}
			catch (Exception x)
			{
				throw new TaskSetupException("Could not calculate space availability on base directory", x);
			}
		}
		
		protected override bool ValidStoreDestination()
		{
			bool result = base.ValidStoreDestination();

			if (!result)
			{
				// after connected if we have not store still... this is new check
				// if we are here - server directory is not there or account is invalid.
				FSFileStore2 fsfs = (mStore as FSFileStore2);
				// The store is cast to FSFileStore2 to reach GetJIM. When GetJIM returns an empty
				// string, the identifier file is written with mInstanceID and the destination is
				// accepted.
				string dirOK = fsfs.GetJIM();

				if (dirOK == string.Empty)
				{
					// still issue -- tag it
					mStore.StoreIdentifierFile(mInstanceID);

					// and assume we are ok.
					result = true;
				}
			}

			return result;
		}

		#endregion

	}
}
