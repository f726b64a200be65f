using System;
using CyraRa.Utility;
using CyraRa.Utility.Security;
using Microsoft.Win32;
using Xunit;

namespace CyraRa.Tests.Utility
{
	[Collection("Installation")]
	public class LicenseTests
	{
		[Fact]
		public void UnlicensedMachineRunsTheThirtyDayTrial()
		{
			InstallationFixture.SetFirstRun(null);
			Assert.Equal(30, License.instance.getTrialInterval());
			InstallationFixture.SetFirstRun(12);
			Assert.Equal(18, License.instance.getTrialInterval());
			Assert.True(License.instance.isValid());
			InstallationFixture.SetFirstRun(40);
			Assert.True(License.instance.getTrialInterval() <= 0);
			Assert.False(License.instance.isValid());
			InstallationFixture.SetFirstRun(null);
		}

		[Fact]
		public void MadeUpKeyIsRefused()
		{
			string key = "0123456789abcdef0123456789abcdef";
			Assert.False(License.instance.isValid(key));

			// Stored, it leaves the trial running.
			InstallationFixture.SetFirstRun(12);
			using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH, true))
				regKey.SetValue("BBT_CC_K", key);
			Assert.Equal(18, License.instance.getTrialInterval());
			using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH, true))
				regKey.DeleteValue("BBT_CC_K");
			InstallationFixture.SetFirstRun(null);
		}
	}
}
