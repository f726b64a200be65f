using System;
using System.Collections.Generic;
using System.Linq;
using CyraRa.Utility;
using CyraRa.Utility.Security;
using Microsoft.Win32;
using Xunit;

namespace CyraRa.Tests
{
	/// <summary>
	/// What stubs/installer writes (HKLM installedVersion, productType, ProductType), made before the first
	/// class of the "Installation" collection touches License, the launcher or the installation check. When
	/// the collection ends the key is removed with every value the tests wrote (BBT_CC_*), and the values it
	/// held before the tests, if any, are put back.
	/// </summary>
	public class InstallationFixture : IDisposable
	{
		private Dictionary<string, object> mBefore;

		public InstallationFixture()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH))
			{
				if (key != null)
					mBefore = key.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
			}
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ConfigManager.CONFIGREGPATH))
			{
				key.SetValue("installedVersion", typeof(BalloonShell).Assembly.GetName().Version.ToString());
				key.SetValue("productType", "11");
				key.SetValue("ProductType", "11");
				key.DeleteValue("BBT_CC_LastExecuteTime", false);
				key.DeleteValue("BBT_CC_K", false);
			}
		}

		/// <summary>
		/// Stores the first-run date License reads (encrypted yyyy-MM-dd) the given days before today;
		/// null removes it, as on a first run.
		/// </summary>
		public static void SetFirstRun(int? daysBack)
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH, true))
			{
				if (daysBack == null)
					key.DeleteValue("BBT_CC_LastExecuteTime", false);
				else
					key.SetValue("BBT_CC_LastExecuteTime", EncryptSymmetric.Encrypto(DateTime.Now.AddDays(-daysBack.Value).ToString("yyyy-MM-dd")));
			}
		}

		public void Dispose()
		{
			Registry.LocalMachine.DeleteSubKeyTree(ConfigManager.CONFIGREGPATH, false);
			if (mBefore == null)
			{
				// The maker's key above it, made with it and left empty.
				string maker = ConfigManager.CONFIGREGPATH.TrimEnd('\\');
				maker = maker.Substring(0, maker.LastIndexOf('\\'));
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(maker))
				{
					if (key == null || key.SubKeyCount > 0 || key.ValueCount > 0)
						return;
				}
				Registry.LocalMachine.DeleteSubKey(maker);
				return;
			}
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ConfigManager.CONFIGREGPATH))
			{
				foreach (KeyValuePair<string, object> value in mBefore)
					key.SetValue(value.Key, value.Value);
			}
		}
	}

	[CollectionDefinition("Installation")]
	public class InstallationCollection : ICollectionFixture<InstallationFixture>
	{
	}
}
