using System;
using System.IO;

namespace CyraRa.Core.DBase
{
	/// <summary>
	/// One backed-up version of a file: its source path, content CRC (FileCRC), times and
	/// attributes, and whether the stored copy is encrypted.
	/// </summary>
	public class DBItemInstance
	{
		public string Name;
		public string CRC;
		public bool Encrypted;
		public DateTime CreationTimeUtc;
		public DateTime LastWriteTimeUtc;
		public FileAttributes Attributes;

		public override string ToString()
		{
			return Name + " (" + CRC + ")";
		}
	}
}
