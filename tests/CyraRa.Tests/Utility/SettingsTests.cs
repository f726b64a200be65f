using System;
using System.IO;
using CyraRa.Utility;
using CyraRa.Utility.Config;
using Xunit;

namespace CyraRa.Tests.Utility
{
	[Collection("Utility")]
	public class SettingsTests
	{
		[Fact]
		public void ConfigManagerReadsAndSavesBackupIni()
		{
			ConfigManager config = ConfigManager.Instance;
			Assert.Equal("http://127.0.0.1:18080", config.GetSetting("Behavior", "ServUrl"));

			config.SaveSetting("SettingsTests", "Saved", "yes");
			try
			{
				Assert.Equal("yes", new Settings(config.PathToConfig("backup.ini")).GetKeyString("SettingsTests", "Saved", ""));
			}
			finally
			{
				config.Settings.DeleteKey("SettingsTests", "");
			}
		}

		[Fact]
		public void SettingsFileKeepsWhatIsSaved()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				Settings settings = new Settings(file);
				settings.SaveKeyString("Job", "Name", "Daily");
				settings.SaveKeyInt("Job", "Days", 7);
				settings.SaveKeyString("Gone", "soon");
				settings.DeleteKey("Gone");

				Settings read = new Settings(file);
				Assert.Equal(file, read.XMLFileName);
				Assert.Equal("Daily", read.GetKeyString("Job", "Name", ""));
				Assert.Equal(7, read.GetKeyInt("Job", "Days", 0));
				Assert.Equal("none", read.GetKeyString("Gone", "none"));
				Assert.Equal(new[] { "Job", "General" }, read.GetSectionNames());
				Assert.Equal(new[,] { { "Name", "Daily" }, { "Days", "7" } }, read.GetKeyAll("Job"));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void AFileThatCouldNotBeReadIsNotWrittenOver()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				new Settings(file).SaveKeyString("Job", "Name", "Daily");
				Settings settings;
				using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
					settings = new Settings(file);
				settings.SaveKeyString("Job", "Days", "7");
				Assert.Equal("Daily", new Settings(file).GetKeyString("Job", "Name", ""));
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
