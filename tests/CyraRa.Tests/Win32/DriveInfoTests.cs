using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using CyraRa.Utility;
using Xunit;
using DriveInfo = CyraRa.Utility.Drive.DriveInfo;
using enumDriveType = CyraRa.Utility.Drive.enumDriveType;

namespace CyraRa.Tests.Win32
{
	public class DriveInfoTests
	{
		[Fact]
		public void DriveOfAFolderIsAFixedDiskWithTheSizesDfReports()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				DriveInfo drive = new DriveInfo(folder);
				// df -B1 --output=size,used: total bytes, and used bytes (size minus all free blocks).
				Process df = Process.Start(new ProcessStartInfo("df", "-B1 --output=size,used " + folder) { RedirectStandardOutput = true, UseShellExecute = false });
				long[] sizes = df.StandardOutput.ReadToEnd().Split('\n')[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).ToArray();
				df.WaitForExit();

				Assert.Equal(enumDriveType.FIXED, drive.DriveType);
				Assert.Equal((ulong)sizes[0], drive.Size);
				Assert.InRange((long)drive.FreeSpace, sizes[0] - sizes[1] - (256L << 20), sizes[0] - sizes[1] + (256L << 20));
			}
			finally
			{
				Directory.Delete(folder);
			}
		}

		[Fact]
		public void GetAllDrivesListsDrivesNamedByTheirType()
		{
			DriveInfo[] drives = DriveInfo.GetAllDrives().Cast<DriveInfo>().ToArray();
			string fixedName = new ResourceManager("CyraRa.Utility.EnumDriveTypes", ResourcesAssembly.instance).GetString("DriveInfo.Fixed");

			Assert.NotEmpty(drives);
			Assert.All(drives, d => Assert.NotEqual(enumDriveType.REMOTE, d.DriveType));
			Assert.Contains(drives, d => d.DriveType == enumDriveType.FIXED && d.Size > 0);
			Assert.False(string.IsNullOrEmpty(fixedName));
			Assert.All(drives.Where(d => d.DriveType == enumDriveType.FIXED), d => Assert.StartsWith(d.Name + " (" + fixedName + ")", d.ToString()));
		}
	}
}
