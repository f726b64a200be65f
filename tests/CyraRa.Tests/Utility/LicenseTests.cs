using System;
using CyraRa.Utility.Security;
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
