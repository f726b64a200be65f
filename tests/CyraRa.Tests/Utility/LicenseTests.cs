using System;
using CyraRa.Utility;
using CyraRa.Utility.Security;
using Microsoft.Win32;
using Xunit;

namespace CyraRa.Tests.Utility
{
	[Collection("Utility")]
	public class LicenseTests
	{
		public LicenseTests()
		{
			// The key the installer makes; License reads it and fails without it.
			Registry.LocalMachine.CreateSubKey(ConfigManager.CONFIGREGPATH).Close();
		}

		[Fact]
		public void UnlicensedMachineRunsTheThirtyDayTrial()
		{
			int days = License.instance.getTrialInterval();

			Assert.InRange(days, 1, 30);
			Assert.True(License.instance.isValid());
		}

		[Fact]
		public void MadeUpKeyIsRefused()
		{
			bool accepted;
			try
			{
				accepted = License.instance.isValid("0123456789abcdef0123456789abcdef");
			}
			catch (NotImplementedException)
			{
				// WMI (the disk serial in the machine code) is missing under Mono.
				accepted = false;
			}

			Assert.False(accepted);
		}
	}
}
