using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using CyraRa.Core.DBase;
using CyraRa.Utility;
using CyraRa.Utility.Error;

namespace CyraRa.Core
{
	/// <summary>
	/// The store on a folder. Layout under the base directory:
	/// kStoreRoot\store.key (the hashed product key of the first connection),
	/// kStoreRoot\[machine\]user\job.jim (the job identifier that tags the store user),
	/// ...\user\files\source path\crc (a file's content) and crc.inf (its instance),
	/// ...\user\last.lst (name and crc of each instance the last backup put in),
	/// ...\user\yyyyMMddHHmmssfffffff.set (a backup set: its UTC date, and the same lines as last.lst).
	/// A machine name of "" reaches the users of every machine, as "machine\user".
	/// </summary>
	public class FSFileStore2 : RewritableFileStore2, IFileStore2
	{
		private const string kKeyFile = "store.key";
		private const string kIdentifierFile = "job.jim";
		private const string kFilesFolder = "files";
		private const string kInfoExtension = ".inf";
		private const string kLastBackupFile = "last.lst";
		private const string kSetExtension = ".set";
		private const string kSetDateFormat = "yyyyMMddHHmmssfffffff";

		private string mBaseDir;
		private string mRoot;
		private string mUsersRoot;
		private string mStoreDir;
		private bool mConnected;
		private string mSetFile;

		public FSFileStore2(string baseDir, string userDir, string machineName)
		{
			mBaseDir = baseDir;
			mRoot = Path.Combine(baseDir, kStoreRoot);
			mUsersRoot = (machineName.Length == 0) ? mRoot : Path.Combine(mRoot, machineName);
			mStoreDir = (userDir.Length == 0) ? mUsersRoot : Path.Combine(mUsersRoot, userDir);
		}

		/// <summary>
		/// Creates the store user's folder.
		/// </summary>
		public void InitJob()
		{
			Directory.CreateDirectory(mStoreDir);
		}

		/// <summary>
		/// The first connection sets the store's key (unless readOnly); later ones must bring
		/// the same key. Fails when the store user's folder is missing.
		/// </summary>
		public bool Connect(string hashedProductKey, bool readOnly)
		{
			mConnected = false;
			if (!Directory.Exists(mStoreDir))
				return false;

			string keyFile = Path.Combine(mRoot, kKeyFile);
			if (File.Exists(keyFile))
			{
				mConnected = (File.ReadAllText(keyFile) == hashedProductKey);
			}
			else
			{
				if (!readOnly)
					File.WriteAllText(keyFile, hashedProductKey);
				mConnected = true;
			}
			return mConnected;
		}

		public void Disconnect()
		{
			mConnected = false;
		}

		public void Dispose()
		{
			Disconnect();
		}

		public bool Ping()
		{
			return mConnected && Directory.Exists(mStoreDir);
		}

		/// <summary>
		/// Tags the store user with the job's identifier.
		/// </summary>
		public void StoreIdentifierFile(string jobIdentifier)
		{
			File.WriteAllText(Path.Combine(mStoreDir, kIdentifierFile), jobIdentifier);
		}

		/// <summary>
		/// The job identifier the store user is tagged with, or "" when untagged.
		/// </summary>
		public string GetJIM()
		{
			string file = Path.Combine(mStoreDir, kIdentifierFile);
			return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
		}

		/// <summary>
		/// Tagged store users (folders relative to the machine's, or the store's, folder) and
		/// the job identifier of each.
		/// </summary>
		public Hashtable EnumStoreUsersEx()
		{
			Hashtable users = new Hashtable();
			if (!Directory.Exists(mUsersRoot))
				return users;

			foreach (string file in Directory.GetFiles(mUsersRoot, kIdentifierFile, SearchOption.AllDirectories))
			{
				string dir = Path.GetDirectoryName(file);
				string user = (dir.Length > mUsersRoot.Length) ? dir.Substring(mUsersRoot.Length + 1) : string.Empty;
				users[user] = File.ReadAllText(file);
			}
			return users;
		}

		public string[] EnumStoreUsers()
		{
			Hashtable users = EnumStoreUsersEx();
			string[] names = new string[users.Count];
			users.Keys.CopyTo(names, 0);
			return names;
		}

		/// <summary>
		/// Throws StoreUnAvailableException when the base directory cannot be reached.
		/// </summary>
		public void Validate()
		{
			if (!Directory.Exists(mBaseDir))
				throw new StoreUnAvailableException("Store not available: " + mBaseDir);
		}

		/// <summary>
		/// Free bytes on the volume holding the base directory.
		/// </summary>
		public long GetAvailableSpace()
		{
			string full = Path.GetFullPath(mBaseDir);
			string root = string.Empty;
			long free = 0;
			foreach (System.IO.DriveInfo d in System.IO.DriveInfo.GetDrives())
			{
				string name = d.RootDirectory.FullName;
				try
				{
					if (full.StartsWith(name, StringComparison.OrdinalIgnoreCase) && name.Length > root.Length)
					{
						free = d.AvailableFreeSpace;
						root = name;
					}
				}
				catch (Exception x)
				{
					Tracer.VERBOSE("No free space for " + name + ": " + x.Message);
				}
			}
			return free;
		}

		/// <summary>
		/// Bytes the store user's files take.
		/// </summary>
		public long GetUsedSpace()
		{
			long used = 0;
			if (Directory.Exists(mStoreDir))
			{
				foreach (string file in Directory.GetFiles(mStoreDir, "*", SearchOption.AllDirectories))
					used += new FileInfo(file).Length;
			}
			return used;
		}

		public void CreateDirectory(string path)
		{
			CheckConnected();
			Directory.CreateDirectory(FilesPath(path));
		}

		/// <summary>
		/// Copies the file in as the content of the instance and records the instance beside it.
		/// </summary>
		public void PutInstance(DBItemInstance inst, string file, bool encrypted)
		{
			CheckConnected();
			string data = InstancePath(inst.Name, inst.CRC);
			Directory.CreateDirectory(Path.GetDirectoryName(data));
			File.Copy(file, data, true);
			inst.Encrypted = encrypted;
			File.WriteAllLines(data + kInfoExtension, new string[] {
				inst.Name, inst.CRC, inst.Encrypted.ToString(), inst.CreationTimeUtc.Ticks.ToString(),
				inst.LastWriteTimeUtc.Ticks.ToString(), ((int)inst.Attributes).ToString() });
			string line = inst.Name + "\t" + inst.CRC + Environment.NewLine;
			File.AppendAllText(Path.Combine(mStoreDir, kLastBackupFile), line);
			File.AppendAllText(mSetFile, line);
		}

		/// <summary>
		/// Starts a new record of the instances a backup puts in, and a new backup set dated now.
		/// </summary>
		public void BeginBackup()
		{
			CheckConnected();
			File.Delete(Path.Combine(mStoreDir, kLastBackupFile));
			mSetFile = SetPath(DateTime.UtcNow);
			File.WriteAllText(mSetFile, string.Empty);
		}

		/// <summary>
		/// The UTC dates of the backup sets, oldest first.
		/// </summary>
		public DateTime[] GetBackupSets()
		{
			CheckConnected();
			List<DateTime> sets = new List<DateTime>();
			foreach (string file in Directory.GetFiles(mStoreDir, "*" + kSetExtension))
				sets.Add(DateTime.ParseExact(Path.GetFileNameWithoutExtension(file), kSetDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal));
			sets.Sort();
			return sets.ToArray();
		}

		/// <summary>
		/// Drops the backup sets of these dates, then each stored instance no remaining set holds.
		/// </summary>
		public void DropBackupSets(DateTime[] sets)
		{
			CheckConnected();
			foreach (DateTime set in sets)
				File.Delete(SetPath(set));

			HashSet<string> held = new HashSet<string>();
			foreach (string file in Directory.GetFiles(mStoreDir, "*" + kSetExtension))
				held.UnionWith(File.ReadAllLines(file));
			foreach (string info in Directory.GetFiles(FilesPath(string.Empty), "*" + kInfoExtension, SearchOption.AllDirectories))
			{
				string[] lines = File.ReadAllLines(info);
				if (held.Contains(lines[0] + "\t" + lines[1]))
					continue;
				File.Delete(info.Substring(0, info.Length - kInfoExtension.Length));
				File.Delete(info);
			}
		}

		/// <summary>
		/// The instances the last backup put in, in the order it put them.
		/// </summary>
		public DBItemInstance[] GetLastBackup()
		{
			CheckConnected();
			string list = Path.Combine(mStoreDir, kLastBackupFile);
			if (!File.Exists(list))
				return new DBItemInstance[0];

			string[] lines = File.ReadAllLines(list);
			DBItemInstance[] insts = new DBItemInstance[lines.Length];
			for (int i = 0; i < lines.Length; i++)
			{
				int tab = lines[i].LastIndexOf('\t');
				insts[i] = GetInstanceInfo(lines[i].Substring(0, tab), lines[i].Substring(tab + 1));
			}
			return insts;
		}

		/// <summary>
		/// The recorded instance of a file's version, or null when the store does not hold it.
		/// </summary>
		public DBItemInstance GetInstanceInfo(string name, string crc)
		{
			CheckConnected();
			string info = InstancePath(name, crc) + kInfoExtension;
			if (!File.Exists(info))
				return null;

			string[] lines = File.ReadAllLines(info);
			DBItemInstance inst = new DBItemInstance();
			inst.Name = lines[0];
			inst.CRC = lines[1];
			inst.Encrypted = Convert.ToBoolean(lines[2]);
			inst.CreationTimeUtc = new DateTime(Convert.ToInt64(lines[3]), DateTimeKind.Utc);
			inst.LastWriteTimeUtc = new DateTime(Convert.ToInt64(lines[4]), DateTimeKind.Utc);
			inst.Attributes = (FileAttributes)Convert.ToInt32(lines[5]);
			return inst;
		}

		/// <summary>
		/// Writes the stored content of the instance to the stream.
		/// </summary>
		public void GetInstance(DBItemInstance inst, Stream target)
		{
			CheckConnected();
			using (Stream data = File.OpenRead(InstancePath(inst.Name, inst.CRC)))
			{
				CommUtils.CopyStream(data, target);
			}
		}

		private void CheckConnected()
		{
			if (!mConnected)
				throw new UnReadyException("Store is not connected.");
		}

		private string FilesPath(string path)
		{
			return Path.Combine(Path.Combine(mStoreDir, kFilesFolder), path.Replace(":", "").TrimStart('\\', '/'));
		}

		private string SetPath(DateTime date)
		{
			return Path.Combine(mStoreDir, date.ToString(kSetDateFormat, CultureInfo.InvariantCulture) + kSetExtension);
		}

		private string InstancePath(string name, string crc)
		{
			return Path.Combine(FilesPath(name), FileCRC.ToFileName(crc));
		}
	}
}
