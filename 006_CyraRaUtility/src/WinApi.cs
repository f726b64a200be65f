/*
 * Declares Win32 constants, marshaling layouts and P/Invoke entry points in user32, kernel32,
 * shell32 and shlwapi, plus a few managed helpers built on them. RelaseMemory forces a garbage
 * collection and then trims the process working set. GetCorrectPath sends a path through its short
 * form and back to recover its on-disk spelling. The one-argument FindWindow looks up a window by
 * title alone. The layout types are filled by native calls, so their field order and sizes must
 * match the native definitions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace CyraRa.Utility
{
	[CLSCompliant(false)]
	public class WinApi
	{
		#region Constants

		/// <summary>
		/// Bit flags combined with |; BIF_USENEWUI is the union of the edit-box and
		/// new-dialog-style bits.
		/// </summary>
		public const uint BIF_BROWSEFORCOMPUTER = 0x00001000;

		public const uint BIF_BROWSEFORPRINTER = 0x00002000;
		public const uint BIF_BROWSEINCLUDEFILES = 0x00004000;
		public const uint BIF_BROWSEINCLUDEURLS = 0x0080;
		public const uint BIF_DONTGOBELOWDOMAIN = 0x00000002;
		public const uint BIF_EDITBOX = 0x00000010;
		public const uint BIF_NEWDIALOGSTYLE = 0x00000040;
		public const uint BIF_RETURNFSANCESTORS = 0x00000008;
		public const uint BIF_RETURNONLYFSDIRS = 0x00000001;
		public const uint BIF_SHAREABLE = 0x00008000;
		public const uint BIF_STATUSTEXT = 0x00000004;
		public const uint BIF_USENEWUI = (BIF_EDITBOX | BIF_NEWDIALOGSTYLE);
		public const uint BIF_VALIDATE = 0x00000020;
		/// <summary>
		/// Attribute bits for SHGetFileInfo together with SHGFI_USEFILEATTRIBUTES, which lets the
		/// shell answer from attributes and extension without touching the file.
		/// </summary>
		public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
		public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

		/// <summary>
		/// These sizes match the SizeConst of SHFILEINFO's two string fields and the buffers in
		/// GetCorrectPath.
		/// </summary>
		public const int MAX_PATH = 260;
		public const int NAMESIZE = 80;

		public const uint SHGFI_ADDOVERLAYS = 0x000000020;
		public const uint SHGFI_ATTR_SPECIFIED = 0x000020000;
		public const uint SHGFI_ATTRIBUTES = 0x000000800;
		public const uint SHGFI_DISPLAYNAME = 0x000000200;
		public const uint SHGFI_EXETYPE = 0x000002000;
		public const uint SHGFI_ICON = 0x000000100;
		public const uint SHGFI_ICONLOCATION = 0x000001000;
		/// <summary>
		/// Large icon is the zero value, so it applies whenever SHGFI_SMALLICON is not set.
		/// </summary>
		public const uint SHGFI_LARGEICON = 0x000000000;
		public const uint SHGFI_LINKOVERLAY = 0x000008000;
		public const uint SHGFI_OPENICON = 0x000000002;
		public const uint SHGFI_OVERLAYINDEX = 0x000000040;
		public const uint SHGFI_PIDL = 0x000000008;
		public const uint SHGFI_SELECTED = 0x000010000;
		public const uint SHGFI_SHELLICONSIZE = 0x000000004;
		public const uint SHGFI_SMALLICON = 0x000000001;
		public const uint SHGFI_SYSICONINDEX = 0x000004000;
		public const uint SHGFI_TYPENAME = 0x000000400;
		public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;

		private const int SC_RESTORE = 0xF120;
		private const int SW_SHOWNORMAL = 1;
		private const int WM_SYSCOMMAND = 0x0112;

		#endregion


		/// <summary>
		/// Declared as classes with sequential layout, so they marshal as pointers to the native
		/// structures, fields in native order.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private class POINTAPI
		{
			public int x;

			public int y;

			public POINTAPI()
			{
				x = 0;
				y = 0;
			}

			public POINTAPI(int iX, int iY)
			{
				x = 0;
				y = 0;

				x = iX;
				y = iY;
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		private class RECTAPI
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;

			public RECTAPI()
			{
				Left = 0;
				Top = 0;
				Right = 0;
				Bottom = 0;
			}

			public RECTAPI(int iLeft, int iTop, int iRight, int iBottom)
			{
				Left = 0;
				Top = 0;
				Right = 0;
				Bottom = 0;


				Left = iLeft;
				Top = iTop;
				Right = iRight;
				Bottom = iBottom;
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		private class WINDOWPLACEMENT
		{
			public uint length;
			public uint flags;

			public uint showCmd;

			public POINTAPI ptMinPosition;

			public POINTAPI ptMaxPosition;

			public RECTAPI rcNormalPosition;

			public WINDOWPLACEMENT()
			{
				length = 0;
				flags = 0;

				showCmd = 0;

				ptMinPosition = null;

				ptMaxPosition = null;

				rcNormalPosition = null;

				// The native call needs length set to the structure size beforehand;
				// Marshal.SizeOf computes it from this layout.
				length = (uint)Marshal.SizeOf(this);
			}
		}

		#region Token struct

		/// <summary>
		/// A struct without StructLayout is sequential, and with no CharSet its ByValTStr fields
		/// are ANSI; the SHGetFileInfo import also has no CharSet and binds to the ANSI form, so
		/// the two must change together.
		/// </summary>
		internal struct SHFILEINFO
		{
			public IntPtr hIcon;

			public int iIcon;

			public uint dwAttributes;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		}

		#endregion

		#region Externs (14)
		[DllImport("User32.Dll", EntryPoint = "CallNextHookEx", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		internal static extern int CallNextHookEx(int hookID, int nCode, IntPtr wParam, IntPtr lParam);


		[DllImport("User32.Dll", EntryPoint = "DestroyIcon")]
		internal static extern int DestroyIcon(IntPtr hIcon);

		/// <summary>
		/// Returns the window handle as an int, 0 when no window matches.
		/// </summary>
		[DllImport("User32.Dll", EntryPoint = "FindWindow", SetLastError = true)]
		public static extern int FindWindow(string lpClassName, string lpWindowName);

		[DllImport("kernel32", EntryPoint = "GetDiskFreeSpaceEx")]
		internal static extern bool GetDiskFreeSpaceEx(string drivePath, out long freeBytes, out long driveBytes, out long userFreeBytes);

		[DllImport("kernel32", EntryPoint = "GetDriveType")]
		public static extern int GetDriveType(string path);

		[DllImport("User32.Dll", EntryPoint = "GetForegroundWindow")]
		public static extern IntPtr GetForegroundWindow();


		[DllImport("kernel32", EntryPoint = "GetLongPathName")]
		private static extern uint GetLongPathName(string longPath, StringBuilder shortPath, uint bufferSize);

		[DllImport("kernel32", EntryPoint = "GetShortPathName")]
		public static extern uint GetShortPathName(string longPath, StringBuilder shortPath, uint bufferSize);

		[DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern bool GetVolumeInformation(
			string rootPathName, [Out] StringBuilder volNameBuffer,
			int volNameSize, out int volSerialNumber,
			out int maxComponentLength, out int fileSysFlags,
			[Out] StringBuilder fileSystemName,
			int fileSystemNameSize);

		[DllImport("User32.Dll", EntryPoint = "GetWindowPlacement", SetLastError = true)]
		private static extern int GetWindowPlacement(int hwnd, [In, Out] WINDOWPLACEMENT lpwndpl);

		[DllImport("shlwapi.dll", EntryPoint = "PathIsNetworkPath")]
		public static extern bool PathIsNetworkPath(string Path);


		[DllImport("User32.Dll", EntryPoint = "RegisterWindowMessage")]
		public static extern uint RegisterWindowMessage(string lpString);


		[DllImport("kernel32", EntryPoint = "SetProcessWorkingSetSize")]
		public static extern bool SetProcessWorkingSetSize(IntPtr handle, int minSize, int maxSize);

		[DllImport("User32.Dll", EntryPoint = "SendMessage")]
		public static extern int SendMessage(int hWnd, uint Msg, int wParam, int lParam);

		/// <summary>
		/// Arguments go in native order: path, file attribute bits, the SHFILEINFO, its byte size
		/// from Marshal.SizeOf, then SHGFI flags; when SHGFI_ICON is set, the returned hIcon must
		/// be released with DestroyIcon.
		/// </summary>
		[DllImport("shell32.Dll", EntryPoint = "SHGetFileInfo")]
		internal static extern IntPtr SHGetFileInfo(string path, uint flags, ref SHFILEINFO shfileinfo, uint i, uint i_3);

		[DllImport("User32.Dll", EntryPoint = "SetForegroundWindow", SetLastError = true)]
		public static extern int SetForegroundWindow(int hwnd);

		[DllImport("User32.Dll", EntryPoint = "ShowWindow")]
		public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);


		[DllImport("User32.Dll", EntryPoint = "UnhookWindowsHookEx", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		internal static extern bool UnhookWindowsHookEx(int hookId);

		#endregion

		#region Methods

		public static void RelaseMemory()
		{
			GC.Collect();
			// Waiting for finalizers lets finalizable objects release their memory before the
			// working set is trimmed.
			GC.WaitForPendingFinalizers();

			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				// Passing -1 for both sizes asks Windows to remove as many pages as possible from
				// the working set; pages are reloaded when touched.
				SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
			}
		}

		public static string GetCorrectPath(string givenPath)
		{
			StringBuilder shortPath = new StringBuilder(MAX_PATH);
			StringBuilder longPath = new StringBuilder(MAX_PATH);

			// The path must exist, since short-name lookup fails otherwise; a zero return means
			// failure and becomes ArgumentException.
			uint returnValue = GetShortPathName(givenPath, shortPath, MAX_PATH);
			if (returnValue == 0)
			{
				throw new ArgumentException("Could not convert to shortPath");
			}

			// Expanding the short form gives each component in the casing stored on disk, e.g.
			// c:\data\report.txt comes back as c:\Data\Report.txt when stored that way.
			returnValue = GetLongPathName(shortPath.ToString(), longPath, MAX_PATH);

			if (returnValue == 0)
			{
				throw new ArgumentException("Could not convert to long");
			}

			string correctPath = longPath.ToString();

			// Only the root is upper-cased, so c:\ becomes C:\; for a UNC path the root is the
			// server and share, which are upper-cased too.
			string drive = Path.GetPathRoot(correctPath);
			string restPath = correctPath.Substring(drive.Length);
			correctPath = drive.ToUpper() + restPath;

			if ((null == correctPath) || (0 == (string.Compare(correctPath, string.Empty))))
			{
				throw new ArgumentException("Could not convert to long");
			}

			return correctPath;
		}

		#endregion

		/// <summary>
		/// A null class name matches windows of any class, so only the title decides which handle
		/// is returned.
		/// </summary>
		public static int FindWindow(string windowName)
		{
			int hwnd = FindWindow(null, windowName);
			return hwnd;
		}
	}
}
