using System;
using System.Collections.Specialized;
using System.IO;
using CyraRa.Logic;
using CyraRa.Utility;
using Microsoft.Win32;
using Xunit;

namespace CyraRa.Tests.App
{
	[Collection("Installation")]
	public class TrayProgramTests
	{
		[Fact]
		public void LauncherSwitchMeansNoBalloon()
		{
			Assert.True(Arguments.Parse(new[] { "/s" }).Contains(Commands.NoBalloon));
			Assert.False(Arguments.Parse(new string[0]).Contains(Commands.NoBalloon));
		}

		[Fact]
		public void InstallationNeedsSettingsFileAndRegistryKey()
		{
			string ini = Path.GetTempFileName();
			string regPath = @"SOFTWARE\CyraRaTests" + Guid.NewGuid().ToString("N");
			try
			{
				Registry.LocalMachine.CreateSubKey(regPath).Close();
				Assert.True(BalloonShell.InstallationExists(ini, regPath));
				Registry.LocalMachine.DeleteSubKey(regPath);
				Assert.False(BalloonShell.InstallationExists(ini, regPath));
			}
			finally
			{
				File.Delete(ini);
			}
		}

		[Fact]
		public void JobsMonitorNamesTheJobFiles()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				Assert.Equal("No backup jobs.", BalloonShell.JobsMessage(dir));
				File.WriteAllText(Path.Combine(dir, "ABCDEJob1.xml"), "<job/>");
				File.WriteAllText(Path.Combine(dir, "FGHIJJob2.xml"), "<job/>");
				File.WriteAllText(Path.Combine(dir, "Job3.xml"), "<job/>");
				Assert.Equal("Backup jobs:\nABCDEJob1\nFGHIJJob2", BalloonShell.JobsMessage(dir));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void TrialNoticeShowsRemainingDays()
		{
			using (frmBalloonTrial notice = BalloonShell.CreateTrialNotice(12))
			{
				Assert.Equal("12 days left", notice.lbCaption.Text);
			}
		}

		[Fact]
		public void LicenseRegisterRefusesMadeUpKey()
		{
			string key = "0123456789abcdef0123456789abcdef";
			using (frmLicenseRegister form = new frmLicenseRegister())
			{
				Assert.False(form.Register(key));
			}
			using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH))
			{
				Assert.True(regKey == null || !key.Equals(regKey.GetValue("BBT_CC_K")));
			}
		}

		[Fact]
		public void BalloonMessageFadesInOnlyWithAutoShow()
		{
			using (BalloonAlert alert = new BalloonAlert())
			{
				alert.AutoShow = false;
				alert.Message = "No backup jobs.";
				Assert.False(alert.Visible);
				alert.AutoShow = true;
				alert.Message = "Backup jobs:\nABCDEJob1";
				Assert.True(alert.Visible);
			}
		}
	}
}
