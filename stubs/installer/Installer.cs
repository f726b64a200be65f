// Stand-in for the program's Windows installer, for a run on this machine. Writes what the installer
// would under HKLM\SOFTWARE\ElnoDex\OneKeyBackup\: installedVersion (the version of CyraRa.exe in this
// program folder), productType / ProductType (the standard edition, 11), read by the launcher and by
// License. Nothing else: no licence key, no trial date. "/u" removes the key again (uninstall).
// Run as root under Mono (Mono keeps HKLM in files): mono bin/InstallerStandIn.exe [/u]
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace InstallerStandIn
{
	public static class Installer
	{
		const string RegPath = @"SOFTWARE\ElnoDex\OneKeyBackup\";
		const string ProductType = "11";

		public static int Main(string[] args)
		{
			if (args.Length > 0 && args[0] == "/u")
			{
				Registry.LocalMachine.DeleteSubKeyTree(RegPath, false);
				Console.WriteLine("Removed HKLM\\" + RegPath);
				return 0;
			}

			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CyraRa.exe");
			string version = AssemblyName.GetAssemblyName(exe).Version.ToString();
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegPath))
			{
				key.SetValue("installedVersion", version);
				key.SetValue("productType", ProductType);
				key.SetValue("ProductType", ProductType);
			}
			Console.WriteLine("Wrote HKLM\\" + RegPath + ": installedVersion " + version + ", productType " + ProductType);
			return 0;
		}
	}
}
