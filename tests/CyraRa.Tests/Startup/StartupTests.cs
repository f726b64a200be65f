using System;
using System.IO;
using System.Reflection;
using CyraRa.Startup;
using CyraRa.Utility;
using Microsoft.Win32;
using Xunit;

namespace CyraRa.Tests.Startup
{
	[Collection("Installation")]
	public class StartupTests
	{
		[Fact]
		public void CheckUpdateIsTrueOnlyWhenTheServerHasANewerVersion()
		{
			string installed;
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH))
				installed = (string)key.GetValue("installedVersion");
			string file = Path.GetTempFileName();
			int port = WebStandIn.FreePort();
			Launcher launcher = new Launcher();
			// Point the launcher's own request (version, producttype, lang) at the stand-in's port.
			FieldInfo url = typeof(Launcher).GetField("mURL", BindingFlags.NonPublic | BindingFlags.Instance);
			string query = (string)url.GetValue(launcher);
			url.SetValue(launcher, "http://127.0.0.1:" + port + query.Substring(query.IndexOf("/version.jsp")));

			using (WebStandIn web = new WebStandIn(port, installed + ".1", file))
				Assert.True(launcher.checkUpdate());
			using (WebStandIn web = new WebStandIn(port, installed, file))
				Assert.False(launcher.checkUpdate());
			Assert.False(launcher.checkUpdate());
			File.Delete(file);
		}

		[Fact]
		public void FrmProgressSavesTheServedFileInTheDataFolder()
		{
			string file = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N") + ".bin");
			byte[] data = new byte[300000];
			new Random(5).NextBytes(data);
			File.WriteAllBytes(file, data);
			int port = WebStandIn.FreePort();
			using (WebStandIn web = new WebStandIn(port, "1.0", file))
			using (frmProgress form = new frmProgress())
			{
				form.mDownLoadUrl = "http://127.0.0.1:" + port + "/" + Path.GetFileName(file);
				form.ShowDialog();
			}
			string saved = ConfigManager.Instance.AppDataPath(Path.GetFileName(file));
			Assert.Equal(data, File.ReadAllBytes(saved));
			File.Delete(saved);
			File.Delete(file);
		}
	}
}
