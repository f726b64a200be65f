using System.Windows.Forms;

namespace NativeMethods
{
	/// <summary>
	/// System and display settings the controls read once per process.
	/// </summary>
	internal partial class NativeMethods
	{
		/// <summary>Whether the system runs in high contrast, from UpdateSystemSettings.</summary>
		internal static bool HighContrast;

		/// <summary>Colour depth of the primary screen in bits per pixel, from UpdateDisplaySettings.</summary>
		internal static int ScreenBitsPerPixel;

		public static void UpdateSystemSettings()
		{
			HighContrast = SystemInformation.HighContrast;
		}

		public static void UpdateDisplaySettings()
		{
			ScreenBitsPerPixel = Screen.PrimaryScreen == null ? 0 : Screen.PrimaryScreen.BitsPerPixel;
		}
	}
}
