using System;

namespace CyraRa.Utility
{
	/// <summary>
	/// Names under which the shell's settings stand in backup.ini.
	/// </summary>
	public sealed class ShellSettings
	{
		public const string UI_CULTURE = "UICulture";
		public const string UI_CULTURE_default = "en-US";

		private ShellSettings()
		{
		}
	}
}
