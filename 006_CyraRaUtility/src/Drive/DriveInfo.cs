/*
 * Describes one drive root by asking Windows for its type, volume label, serial number, file
 * system name, size, free space and read-only flag, all gathered once in the constructor. Display
 * text comes from the "CyraRa.Utility.EnumDriveTypes" resources. That text is used as a
 * placeholder when the root directory does not exist, and as drive-type names stored in a static
 * table that every construction rewrites. GetAllDrives builds one instance per logical drive, and
 * ToString formats an instance for display.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Resources;
using System.Collections;


namespace CyraRa.Utility.Drive {
  [CLSCompliant(false)]
	public class DriveInfo : MarshalByRefObject {

    /// <summary>
    /// This mask is tested against the flags returned by GetVolumeInformation to set _isReadOnly.
    /// </summary>
    public int FILE_READ_ONLY_VOLUME = 0x00080000;

		private enumDriveType _type = 0;										// Type of the drive
    
		private ulong _size = 0;												// Total size of the disk
		private ulong _freeSpace = 0;											// Total free space

		private bool _isReadOnly = false ;										// Is this drive read only ?

		private string _volumeLabel ;											// Name of the Drive

		private string _rootDirectory;

    private string _serialNumber;

    private string _formatName;
    /// <summary>
    /// The table is shared by all instances and indexed by the numeric drive type. Only slots 2 to
    /// 5 are ever filled, so the other types map to null.
    /// </summary>
    protected static string[] sTypeNames;

    private System.Resources.ResourceManager rm = 
      new ResourceManager("CyraRa.Utility.EnumDriveTypes",ResourcesAssembly.instance);


    static DriveInfo() {
      sTypeNames = new string[6];
    }

    
		public DriveInfo(string root) {
      
			this._type = 0;
			this._size = 0;
			this._freeSpace = 0;
			this._isReadOnly = false;

      sTypeNames[2] = rm.GetString("DriveInfo.Removable");
      sTypeNames[5] = rm.GetString("DriveInfo.CDROM");
      sTypeNames[3] = rm.GetString("DriveInfo.Fixed");
      sTypeNames[4] = rm.GetString("DriveInfo.Network");

      this._rootDirectory = rm.GetString("DriveInfo.Caption");
      this._volumeLabel = rm.GetString("DriveInfo.Unknown");
      this._serialNumber = rm.GetString("DriveInfo.NotInitialized");
      this._formatName = rm.GetString("DriveInfo.Unknown");
     
      // A trailing separator is appended because the Win32 calls take a root directory: "C:"
      // becomes "C:\".
      string rootPath = root;

      if (! rootPath.EndsWith(Path.DirectorySeparatorChar.ToString())) {
        rootPath += Path.DirectorySeparatorChar;
      }

			DirectoryInfo di = new DirectoryInfo(rootPath);
			
			StringBuilder volumeName = new StringBuilder(260);
			StringBuilder fileSystemName = new StringBuilder(260);

			_rootDirectory = rootPath;

			// The drive type is read even when the directory is missing, so an instance always
			// carries a type.
			int result = WinApi.GetDriveType(rootPath);

      // Keep the drive type 
			_type = (enumDriveType)result;

			// When the root does not exist, as with an empty removable drive, the label, serial,
			// format and sizes keep their resource placeholders or zero.
			if (di.Exists){
				int serialNumber;
				int maxComponentLength;
				int flags;

				// Get information about the drive
				bool flag = WinApi.GetVolumeInformation(
					rootPath,						// input the drive root directory
					volumeName,						// Name of the Drive
					volumeName.Capacity,			// capcity of the Volume name
					out serialNumber,				// serial no of the drive
					out maxComponentLength,			// max length of file name 
					out flags,						// drive Flags
					fileSystemName,					// File System name
					fileSystemName.Capacity) ;		// Size of FileSystem Name

        if (!flag) {
          int lastError = Marshal.GetLastWin32Error();
        }

        long freeBytesAvailable;
        long totalNumberOfBytes;
        long totalNumberOfFreeBytes;

        flag = WinApi.GetDiskFreeSpaceEx(rootPath, out freeBytesAvailable, out totalNumberOfBytes, out totalNumberOfFreeBytes);
        if (!flag) {
          int lastError = Marshal.GetLastWin32Error();
        }

				_volumeLabel = volumeName.ToString();
				this._serialNumber = serialNumber.ToString();
				// The signed byte counts from GetDiskFreeSpaceEx are cast to ulong for storage.
				this._size = (ulong) totalNumberOfBytes;
				this._freeSpace = (ulong) totalNumberOfFreeBytes;
				this._formatName = fileSystemName.ToString();
				this._isReadOnly = (flags & FILE_READ_ONLY_VOLUME) != 0;
			}

		}

    /// <summary>
    /// The A:\ root is skipped by a case-insensitive compare, and REMOTE drives are dropped after
    /// construction. Each remaining drive is queried through the constructor.
    /// </summary>
    public static System.Collections.IEnumerable GetAllDrives() {
      ArrayList list = new ArrayList();

      string[] allDrives = Directory.GetLogicalDrives();

      foreach (string s in allDrives) {
        if (String.Compare(s, @"A:\", true) == 0) {
          continue;
        }

        DriveInfo di = new DriveInfo(s);
        if (di.DriveType == enumDriveType.REMOTE) {
          continue;
        }

        list.Add(di);
      }
      return list;
    }

		public override string ToString() {
			StringBuilder strOut = new StringBuilder();

			// When FormatName is empty or matches the "DriveInfo.Capacity" resource, the localized
			// type name is shown instead. The free-space bracket appears only when FreeSpace is
			// nonzero.
			strOut.AppendFormat("{0} ({1}) {2}",
        Name, 
        String.Compare(FormatName, rm.GetString("DriveInfo.Capacity"), true, System.Globalization.CultureInfo.InvariantCulture) == 0 || String.Compare(FormatName, "", true) == 0 ? sTypeNames[(int) DriveType] : FormatName,
        FreeSpace == 0 ? "" : "[" + string.Format(rm.GetString("DriveInfo.FreeSpace"), SpaceSizeFormatter.B2KMB(FreeSpace)) + "]"
			);

			return strOut.ToString();
		}

		public ulong Size {
			get {return _size;}
		}

		public enumDriveType DriveType {
			get {return _type;}
		}

		public ulong FreeSpace{
			get {return _freeSpace;}
		}

		private string FormatName {
			get {return _volumeLabel;}
		}

		public string Name {
			get {return _rootDirectory;}
		}

		private bool IsReadOnly {
			get {return _isReadOnly;}
			set {_isReadOnly = value;}
		}

		public string SerialNo {
			get {return _serialNumber;}
		}
	}
}
