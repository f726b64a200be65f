using System;
using System.IO;
using System.Resources;
using CyraRa.Utility;
using Xunit;
using DriveInfo = CyraRa.Utility.Drive.DriveInfo;

namespace CyraRa.Tests.Win32
{
	public class DriveInfoTests
	{
		[Fact]
		public void DriveOfAFolderHasItsSizesAndShowsItsFreeSpace()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				DriveInfo drive = new DriveInfo(folder);
				string freeSpace = new ResourceManager("CyraRa.Utility.EnumDriveTypes", ResourcesAssembly.instance).GetString("DriveInfo.FreeSpace");

				Assert.Equal(folder + Path.DirectorySeparatorChar, drive.Name);
				Assert.True(drive.Size > 0);
				Assert.InRange(drive.FreeSpace, 1UL, drive.Size);
				Assert.StartsWith(drive.Name + " (", drive.ToString());
				Assert.EndsWith(") [" + string.Format(freeSpace, SpaceSizeFormatter.B2KMB(drive.FreeSpace)) + "]", drive.ToString());
			}
			finally
			{
				Directory.Delete(folder);
			}
		}
	}
}
