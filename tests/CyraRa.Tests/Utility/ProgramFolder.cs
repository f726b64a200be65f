using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

namespace CyraRa.Tests.Utility
{
	/// <summary>
	/// ResourcesAssembly loads BBT.Resources.dll from Application.StartupPath, the folder of the running
	/// executable. Under dotnet test that is the test host's folder in the SDK, not bin/, so a link to
	/// bin/BBT.Resources.dll of this build is put there (replacing one of another checkout) before any test runs.
	/// </summary>
	internal static class ProgramFolder
	{
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void LinkResources()
		{
			string link = Path.Combine(Application.StartupPath, "BBT.Resources.dll");
			string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BBT.Resources.dll");
			if (!File.Exists(target) || Environment.OSVersion.Platform != PlatformID.Unix)
				return;
			try
			{
				Process.Start(new ProcessStartInfo("ln", "-sf \"" + target + "\" \"" + link + "\"") { UseShellExecute = false }).WaitForExit();
			}
			catch (Exception)
			{
			}
		}
	}
}
