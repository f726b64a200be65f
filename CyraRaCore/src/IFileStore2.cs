using System;
using System.IO;
using CyraRa.Core.DBase;

namespace CyraRa.Core
{
	/// <summary>
	/// A backup store: one job's files and their instances, reached after Connect.
	/// </summary>
	public interface IFileStore2 : IDisposable
	{
		bool Connect(string hashedProductKey, bool readOnly);
		bool Ping();
		string[] EnumStoreUsers();
		void CreateDirectory(string path);
		void PutInstance(DBItemInstance inst, string file, bool encrypted);
		DBItemInstance GetInstanceInfo(string name, string crc);
		void GetInstance(DBItemInstance inst, Stream target);
		void BeginBackup();
		DBItemInstance[] GetLastBackup();
		DateTime[] GetBackupSets();
		void DropBackupSets(DateTime[] sets);
		void StoreIdentifierFile(string jobIdentifier);
	}
}
